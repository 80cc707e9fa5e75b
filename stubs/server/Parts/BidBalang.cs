// Stand-in for the shop's backend: the BidBalang game (advert, ranking, entry checks, captcha, tokens, points and cooldown).
using System.Text.Json.Nodes;
using static Reply;

/// <summary>
/// Serves the BidBalang game's calls from the in-memory Store tables. A press depends on a chain of
/// calls kept in the member's tb_token_cptch row: request_token_cptch issues the captcha token once
/// md5(hashP + Salt) matches, ambil_cptch picks a question and an order, and jawab_cptch takes one
/// answer and sets cptch_ok. request_token then issues the bid token, and acakSimpanPoin clears
/// that token at once and cptch_ok once it has been checked. A press must then pass the checks for
/// payment, opening hours, presses left today and cooldown, and it adds 1 to 100 random points.
/// </summary>
public sealed class BidBalangPart : IPart
{
    const string Salt = "ApPmOBilE";
    static readonly Random Rnd = new Random();

    public void Register(Api api)
    {
        // Advert of the lobby (table bid_iklan, seeded: written by the admin).
        api.On("ambil_iklan", r => Store.All("bid_iklan").FirstOrDefault()?.DeepClone() ?? new JsonObject());

        // Ranking of the round by points, the member's rank (0 without a bidder row) and presses left today.
        api.On("ambil_peringkat", r =>
        {
            var round = Round();
            var rows = Store.All("tb_bid").OrderByDescending(b => Int(b, "poin")).ToList();
            var mine = Bidder(r.Arg(0));
            var data = new JsonObject
            {
                ["username"] = r.Arg(0), ["rank"] = rows.IndexOf(mine) + 1, ["poinku"] = mine == null ? "0" : Int(mine, "poin").ToString(),
                ["judul_bidbalang"] = (string)round["judul_bidbalang"], ["bidbalang_ke"] = Int(round, "bidbalang_ke"),
                ["nama_hadiah"] = (string)round["nama_hadiah"], ["sisaTekan"] = SisaTekan(r.Arg(0)).ToString()
            };
            for (int i = 0; i < 3; i++)
            {
                data["peringkat" + (i + 1)] = i < rows.Count ? (string)rows[i]["username"] : "-";
                data["poin" + (i + 1)] = i < rows.Count ? Int(rows[i], "poin").ToString() : "0";
            }
            return data;
        });

        api.On("cek_apakah_ada_bidder", r => new JsonObject { ["cek_tb_bid"] = Bidder(r.Arg(0)) == null ? "0" : "1" });
        api.On("cek_bidder", r => new JsonObject { ["cek_bidder"] = Bidder(r.Arg(0)) == null ? "0" : "1" });

        // May the member press now: "1", or "2" with the reason (presses of today used up).
        api.On("ambilWaktu_bid", r =>
        {
            if (Store.Member(r.Arg(0)) == null) return Keterangan("0", "Member tidak ditemukan");
            return SisaTekan(r.Arg(0)) > 0 ? Keterangan("1", "Silahkan tekan tombol Bid")
                : Keterangan("2", "Kesempatan hari ini sudah habis, coba lagi besok");
        });

        // Block of a member (field blokir_bidbalang of the member, written by the admin): 0 none, 2 no "bid" at the weekend.
        api.On("cek_blokir_bidbalang", r =>
        {
            var m = Store.Member(r.Arg(0));
            return new JsonObject { ["blokir"] = m != null && int.TryParse((string)m["blokir_bidbalang"], out var b) ? b : 0 };
        });

        // Kind of ticket bought (written by goldlebih): "bid" or "bid2"; "bid" when none, so the unpaid message follows.
        api.On("cek_status_masuk_bid", r => new JsonObject { ["status"] = 1, ["keterangan"] = Bayar(r.Arg(0), "jenis_bid") ?? "bid" });

        api.On("cek_status_bayar", r => new JsonObject { ["status_bayar_bid"] = Bayar(r.Arg(0), "status_bayar_bid") ?? "0" });
        api.On("cek_status_bayar2", r => new JsonObject { ["status_bayar_bid2"] = Bayar(r.Arg(0), "status_bayar_bid2") ?? "0" });

        // A paid member joins the round with 0 points.
        api.On("tambah_bidder", r =>
        {
            if (!Paid(r.Arg(0))) return Keterangan("0", "Anda belum melakukan pembayaran game Bidbalang");
            TambahBidder(r.Arg(0));
            return Keterangan("1", "Bidder ditambahkan");
        });

        // request_token_cptch/tb_token_cptch/{user}/{md5(hashP + salt)}/ini_mobile: captcha token Tc.
        api.On("request_token_cptch", r => IssueToken(r, "token_cptch"));
        // request_token/login_telrizo_mobile/{user}/{md5(hashP + salt)}/ini_mobile: bid token Tb.
        api.On("request_token", r => IssueToken(r, "token_bid"));

        // ambil_cptch/tb_token_cptch/{U}/{md5(Tc + salt)}/ini_mobile: a question in one of its two orders.
        api.On("ambil_cptch", r =>
        {
            var t = TokenRow(MemberOfU(r.Arg(0)));
            if (t == null || !TokenOk(t, "token_cptch", r.Arg(1)))
                return new JsonObject { ["keterangan"] = "Token tidak valid" };
            var soal = Store.All("bid_cptch").ElementAt(Rnd.Next(Store.Rows("bid_cptch").Count));
            string o = Rnd.Next(1, 3).ToString();
            t["cptch_id"] = (string)soal["id"];
            t["cptch_o"] = o;
            t["cptch_nos"] = Token();
            t["cptch_ok"] = "0";
            return new JsonObject
            {
                ["subjek1"] = (string)soal["subjek1"], ["subjek2"] = (string)soal["subjek2"], ["teks"] = (string)soal["teks"],
                ["pertanyaan"] = (string)soal["pertanyaan"], ["tokenT"] = Store.Md5(Store.Md5(o) + "VerificatION"),
                ["tokenNoS"] = (string)t["cptch_nos"], ["keterangan"] = ""
            };
        });

        // jawab_cptch/tb_token_cptch/{U}/{J}/{md5(tokenNoS + salt)}/{md5(Tc + salt)}/ini_mobile: one answer per captcha.
        api.On("jawab_cptch", r =>
        {
            var t = TokenRow(MemberOfU(r.Arg(0)));
            if (t == null || !TokenOk(t, "token_cptch", r.Arg(3)) || (string)t["cptch_nos"] == null
                || Store.Md5((string)t["cptch_nos"] + Salt) != r.Arg(2))
                return Keterangan("0", "Token tidak valid");
            var soal = Store.Find("bid_cptch", "id", (string)t["cptch_id"]);
            string jawaban = (string)soal["jawaban" + (string)t["cptch_o"]];
            bool benar = r.Arg(1).Length >= 46 && r.Arg(1).Substring(14, 32) == Store.Md5(Store.Md5(jawaban) + "VerificatION");
            t["token_cptch"] = "";
            t["cptch_nos"] = null;
            t["cptch_ok"] = benar ? "1" : "0";
            return benar ? Keterangan("1", "Jawaban benar") : Keterangan("0", "Jawaban salah");
        });

        // acakSimpanPoin/tb_bid/{U}/{md5(Tb + salt)}/{idBooster}/ini_mobile: draw the points of a press and start the cooldown.
        api.On("acakSimpanPoin", r =>
        {
            var m = MemberOfU(r.Arg(0));
            var t = TokenRow(m);
            if (t == null || !TokenOk(t, "token_bid", r.Arg(1))) return new JsonObject { ["keterangan"] = "Token tidak valid" };
            t["token_bid"] = "";
            if ((string)t["cptch_ok"] != "1") return new JsonObject { ["keterangan"] = "Jawab captcha terlebih dahulu" };
            t["cptch_ok"] = "0";
            string user = (string)m["username"];
            if (!Paid(user)) return new JsonObject { ["keterangan"] = "Anda belum melakukan pembayaran game Bidbalang" };
            var now = Clock.Now;
            if (now <= now.Date.AddMinutes(10) || now >= now.Date.AddHours(23).AddMinutes(50))
                return new JsonObject { ["keterangan"] = "Bidbalang sudah ditutup" };
            if (SisaTekan(user) <= 0) return new JsonObject { ["keterangan"] = "Kesempatan hari ini sudah habis, coba lagi besok" };
            var b = TambahBidder(user);
            int jeda = Int(Round(), "jeda_detik");
            if (DateTime.TryParse((string)b["waktu_tekan"], out var terakhir) && (now - terakhir).TotalSeconds < jeda)
                return new JsonObject { ["keterangan"] = "Tunggu " + (int)(jeda - (now - terakhir).TotalSeconds) + " detik lagi" };
            int poin = Rnd.Next(1, 101);
            b["poin"] = (Int(b, "poin") + poin).ToString();
            b["tekan"] = (Tekan(b) + 1).ToString();
            b["tanggal_tekan"] = now.ToString("yyyy-MM-dd");
            b["waktu_tekan"] = now.ToString("yyyy-MM-dd HH:mm:ss");
            b["booster"] = r.Arg(2);
            Timers.Set(Text(m, "namaTimer", user + "timer") + "bid", jeda);
            var data = new JsonObject { ["username"] = user, ["keterangan"] = "", ["randomKu"] = poin.ToString(), ["poinku"] = (string)b["poin"] };
            for (int i = 1; i <= 4; i++) data["random" + i] = Rnd.Next(1, 101).ToString();
            return data;
        });
    }

    static JsonObject Round() => Store.All("bid_round").First();

    static JsonObject Bidder(string user) => Store.Find("tb_bid", "username", user);

    static JsonObject TambahBidder(string user)
    {
        var b = Bidder(user);
        if (b == null) Store.Rows("tb_bid").Add(b = new JsonObject { ["username"] = user, ["poin"] = "0", ["tekan"] = "0", ["tanggal_tekan"] = "" });
        return b;
    }

    // Presses of today; the count starts again each day.
    static int Tekan(JsonObject b) => (string)b["tanggal_tekan"] == Clock.Now.ToString("yyyy-MM-dd") ? Int(b, "tekan") : 0;

    // 36 presses a day Monday to Friday, 72 on Saturday and Sunday.
    static int SisaTekan(string user)
    {
        var hari = Clock.Now.DayOfWeek;
        int jatah = Int(Round(), hari == DayOfWeek.Saturday || hari == DayOfWeek.Sunday ? "tekan_akhir_pekan" : "tekan_hari_kerja");
        var b = Bidder(user);
        return Math.Max(0, jatah - (b == null ? 0 : Tekan(b)));
    }

    // Ticket payment (table status_bayar, written by goldlebih); member fields as the fallback.
    static string Bayar(string user, string field) => (string)Store.Find("status_bayar", "username", user)?[field] ?? (string)Store.Member(user)?[field];

    static bool Paid(string user) => Bayar(user, "status_bayar_bid") == "1" || Bayar(user, "status_bayar_bid2") == "1";

    // U = "e058" + 8 + "17" + md5(md5(md5(md5(user) + "VerificatION") + "orteMselidrA") + salt) + "dd" + 8
    static JsonObject MemberOfU(string u) => u.Length < 46 ? null : Store.All("members").FirstOrDefault(m =>
        Store.Md5(Store.Md5(Store.Md5(Store.Md5((string)m["username"]) + "VerificatION") + "orteMselidrA") + Salt) == u.Substring(14, 32));

    static JsonObject TokenRow(JsonObject m)
    {
        if (m == null) return null;
        var t = Store.Find("tb_token_cptch", "username", (string)m["username"]);
        if (t == null) Store.Rows("tb_token_cptch").Add(t = new JsonObject { ["username"] = (string)m["username"] });
        return t;
    }

    static bool TokenOk(JsonObject t, string field, string hashed) =>
        !string.IsNullOrEmpty((string)t[field]) && Store.Md5((string)t[field] + Salt) == hashed;

    static JsonObject IssueToken(Req r, string field)
    {
        var m = Store.Member(r.Arg(0));
        string hashP = m == null ? null : HashP(m);
        if (m == null || Store.Md5(hashP + Salt) != r.Arg(1))
            return new JsonObject { ["status"] = "0", ["token"] = "", ["keterangan"] = "Token tidak valid" };
        var t = TokenRow(m);
        t[field] = Token();
        return new JsonObject { ["status"] = "1", ["token"] = (string)t[field], ["keterangan"] = "" };
    }

    static string Token() => Guid.NewGuid().ToString("N");

    static int Int(JsonObject o, string field) => int.TryParse(o[field]?.ToString(), out var v) ? v : 0;
    static string Text(JsonObject m, string field, string def) => (string)m[field] ?? def;
}
