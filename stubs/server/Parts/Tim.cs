// Stand-in for the shop's backend: the two T.I.M games (the button rounds with their day record, tokens and ranking; the product quiz with its gallery and adverts).
using System.Text.Json.Nodes;
using static Reply;

public sealed class TimPart : IPart
{
    const string Mobile = "MOBILE_SALT_PLACEHOLDER";
    const int HargaTim = 10;        // gold of an entry (MenuUtama.ambilPoinTimmer)
    const int LamaRonde = 600;      // seconds of a round, on timercheck.io as {namaTimer}tim
    const int NomorTerakhir = 20;   // questions of a round
    const int JedaKuis = 600;       // seconds the quiz stays closed after a win (TimService reminds after 10 minutes)
    const string JudulTim = "TOMBOL INDONESIA MAKMUR";
    static readonly Random Rnd = new Random();

    public void Register(Api api)
    {
        // ---- old T.I.M: GET api.php/{function}/{table}/{args} ----

        // Top three by score and the member's own score.
        api.On("ambil_peringkat_tim", r =>
        {
            var top = Store.All("tb_tim").OrderByDescending(t => Int(t, "skor")).Take(3).ToList();
            var mine = Store.Find("tb_tim", "username", r.Arg(0));
            var data = new JsonObject
            {
                ["cek_tb_tim"] = mine == null ? "0" : "1", ["poinku_tim"] = mine == null ? "0" : Int(mine, "skor").ToString(),
                ["judul_tim"] = JudulTim, ["tim_ke"] = Int(Ronde(), "tim_ke")
            };
            for (int i = 1; i <= 3; i++)
            {
                data["username_prop_" + i] = i <= top.Count ? (string)top[i - 1]["username"] : "-";
                data["prop_rank_" + i] = i <= top.Count ? Int(top[i - 1], "skor").ToString() : "0";
            }
            return data;
        });

        // The round timer ran out while T.I.M was open: the member may not play until the next entry.
        api.On("set_status_masuk_tim_waktu_habis", r =>
        {
            var t = Tim(r.Arg(0));
            if (t == null) return Keterangan("0", "Member tidak ditemukan");
            t["status_masuk_tim"] = 1;
            return Keterangan("1", "T.I.M ditutup");
        });

        // request_token_tim(_ambil_soal)/{table}/{user}/{md5(hashP + salt)}/ini_mobile: one-time token for an answer / a question.
        api.On("request_token_tim", r => IssueToken(r, "token_jawab"));
        api.On("request_token_tim_ambil_soal", r => IssueToken(r, "token_soal"));

        // ambil_soal/tb_soal/{kunciUser}/{md5(token + salt)}/ini_mobile: a question of the round not given yet, kept as current.
        api.On("ambil_soal", r =>
        {
            var t = TimOfU(r.Arg(0));
            if (t == null || !TokenOk(t, "token_soal", r.Arg(1)))
                return new JsonObject { ["soal"] = null, ["keterangan"] = "Token tidak valid" };
            t["token_soal"] = "";
            var diberi = t["soal_diberi"] as JsonArray;
            if (diberi == null) t["soal_diberi"] = diberi = new JsonArray();
            var semua = Store.All("tim_soal").ToList();
            var sisa = semua.Where(s => !diberi.Any(d => (int)d == Int(s, "no"))).ToList();
            var soal = (sisa.Count > 0 ? sisa : semua)[Rnd.Next(sisa.Count > 0 ? sisa.Count : semua.Count)];
            diberi.Add(Int(soal, "no"));
            t["soal_no"] = Int(soal, "no");
            return new JsonObject { ["no"] = Int(soal, "no"), ["soal"] = (string)soal["soal"] };
        });

        // ambil_soal_dari_soal/tb_soal/{user}/{soal}/ini_mobile: the current question again.
        api.On("ambil_soal_dari_soal", r =>
        {
            var soal = Soal(Store.Find("tb_tim", "username", r.Arg(0)));
            return new JsonObject { ["soal"] = (string)soal?["soal"] };
        });

        // jaWabanTIM/tb_tim/{kunciUser}/{md5(token + salt)}/{soal}/{jawaban 0..3}/{namaTimer}timMini/ini_mobile/: scores the
        // current question (0 = time out) while the answer timer runs, and moves to the next number.
        api.On("jaWabanTIM", r =>
        {
            var t = TimOfU(r.Arg(0));
            if (t == null || !TokenOk(t, "token_jawab", r.Arg(1))) return Keterangan("0", "Token tidak valid");
            t["token_jawab"] = "";
            var soal = Soal(t);
            if (soal == null || (string)soal["soal"] != r.Arg(2)) return Keterangan("0", "Soal tidak sesuai");
            bool benar = Int(t, "status_masuk_tim") == 0 && r.Arg(3) == Int(soal, "jawaban").ToString() && Timers.Running(r.Arg(4));
            if (benar) t["skor"] = Int(t, "skor") + Int(soal, "poin");
            t["nomor_soal"] = Math.Min(Int(t, "nomor_soal") + 1, NomorTerakhir);
            t["soal_no"] = 0;
            return Keterangan("1", benar ? "Jawaban benar" : "Jawaban salah");
        });

        // poke_teman_seprov/mbr_telrizo/{user}/ini_mobile/: pokes the members of the same province.
        api.On("poke_teman_seprov", r =>
        {
            var m = Store.Member(r.Arg(0));
            if (m == null) return Keterangan("0", "Member tidak ditemukan");
            var provinsi = Text(m, "provinsi", "");
            if (provinsi == "") return Keterangan("0", "Lengkapi provinsi anda terlebih dahulu untuk mencolek teman");
            var teman = Store.All("members").Where(x => x != m && Text(x, "provinsi", "") == provinsi).ToList();
            foreach (var x in teman)
                Store.Rows("tim_poke").Add(new JsonObject { ["dari"] = r.Arg(0), ["ke"] = (string)x["username"], ["waktu"] = Clock.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            return teman.Count == 0
                ? Keterangan("0", "Belum ada teman se-provinsi " + provinsi + " untuk dicolek")
                : Keterangan("1", "Anda telah mencolek " + teman.Count + " teman se-provinsi " + provinsi);
        });

        // Questions answered this round.
        api.On("ambil_nomor_soal", r => new JsonObject { ["nomor_soal"] = Int(Store.Find("tb_tim", "username", r.Arg(0)), "nomor_soal") });

        // 0: the member may play, 1: not.
        api.On("ambil_status_masuk_tim", r =>
        {
            var t = Store.Find("tb_tim", "username", r.Arg(0));
            return new JsonObject { ["status_masuk_tim"] = t == null ? 1 : Int(t, "status_masuk_tim") };
        });

        // 0: the day record allows a new round, 1: wait until T.I.M opens again.
        api.On("tim_cek_ganti_hari_ambil_timer", r => new JsonObject { ["timer"] = BolehRondeBaru(r.Arg(0)) ? 0 : 1 });

        // buat_tim_cek_hari/tim_cek_hari/{user}: the entry of today (the member must hold the gold of an entry).
        api.On("buat_tim_cek_hari", r =>
        {
            var m = Store.Member(r.Arg(0));
            if (m == null) return Keterangan("0", "Member tidak ditemukan");
            if (Int(m, "gold") < HargaTim) return Keterangan("0", "Pembelian Gagal, Poin Anda Tidak Mencukupi");
            var h = Store.Find("tim_cek_hari", "username", r.Arg(0));
            if (h == null) Store.Rows("tim_cek_hari").Add(h = new JsonObject { ["username"] = r.Arg(0) });
            h["tanggal"] = Hari();
            h["dipakai"] = "0";
            return Keterangan("1", "T.I.M dibuka");
        });

        // tim_cek_ganti_hari/tim_cek_hari/{user}/{namaTimer}/ini_mobile/: a new round (score and number reset, round timer set);
        // without ini_mobile: continue the round, setting its timer if it was never set.
        api.On("tim_cek_ganti_hari", r =>
        {
            var t = Tim(r.Arg(0));
            if (t == null) return Keterangan("0", "Member tidak ditemukan");
            string timer = r.Arg(1) + "tim";
            if (r.Arg(2) == "ini_mobile")
            {
                if (!BolehRondeBaru(r.Arg(0))) return Keterangan("0", "T.I.M belum dibuka");
                t["nomor_soal"] = 0;
                t["skor"] = 0;
                t["status_masuk_tim"] = 0;
                t["soal_diberi"] = new JsonArray();
                t["soal_no"] = 0;
                var ronde = Ronde();
                ronde["tim_ke"] = Int(ronde, "tim_ke") + 1;
                Timers.Set(timer, LamaRonde);
                var hari = Store.Find("tim_cek_hari", "username", r.Arg(0));
                hari["dipakai"] = "1";
                hari["tanggal"] = Hari();
                return Keterangan("1", "Ronde baru dimulai");
            }
            if (Int(t, "status_masuk_tim") == 0 && Timers.Get(timer) == null) Timers.Set(timer, LamaRonde);
            return Keterangan("1", "Lanjutkan T.I.M");
        });

        // ---- quiz: the POSTed form API (hashLogin = md5(md5(username) + loginCode)) ----

        // The gallery of T.I.M products (table tim_galeri, seeded: written by the admin).
        api.On("ambilGaleriTim", r => Ixvovia(HashLoginOk(r) ? "1" : "0", HashLoginOk(r) ? "" : "Sesi login tidak valid",
            new JsonArray(Store.All("tim_galeri").Select(g => (JsonNode)new JsonObject
            {
                ["idProduk"] = (string)g["idProduk"], ["namaProduk"] = (string)g["namaProduk"],
                ["hargaProduk"] = (string)g["hargaProduk"], ["link_gambar"] = (string)g["link_gambar"]
            }).ToArray())));

        // A quiz question for GameTimPlay (hub GameTimV2), kept as the member's current one until its time is up.
        api.On("ambilSoalTim", r =>
        {
            if (!HashLoginOk(r)) return Ixvovia("0", "Sesi login tidak valid", Tolak("Sesi login anda tidak valid, silahkan login ulang"));
            var k = Kuis(r.Form("username"));
            var menang = Waktu(k, "menang");
            if (menang != null && (Clock.Now - menang.Value).TotalSeconds < JedaKuis)
            {
                int menit = (int)Math.Ceiling((JedaKuis - (Clock.Now - menang.Value).TotalSeconds) / 60);
                return Ixvovia("0", "T.I.M ditutup", Tolak("T.I.M bisa dimainkan lagi dalam " + menit + " menit"));
            }
            // A question the member has not had yet, until all were handed out.
            var diberi = (string)k["kuis_diberi"] ?? "|";
            var semua = Store.All("tim_kuis").Where(s => !diberi.Contains("|" + (string)s["no"] + "|")).ToList();
            if (semua.Count == 0) { diberi = "|"; semua = Store.All("tim_kuis").ToList(); }
            var soal = semua[Rnd.Next(semua.Count)];
            k["kuis_diberi"] = diberi + (string)soal["no"] + "|";
            var produk = Store.Find("tim_galeri", "idProduk", (string)soal["idProduk"] ?? "");
            k["kuis_no"] = (string)soal["no"];
            k["batas"] = Clock.Now.AddSeconds(Int(soal, "timerSecond")).ToString("yyyy-MM-dd HH:mm:ss");
            return Ixvovia("1", "", new JsonArray(new JsonObject
            {
                ["bolehMasuk"] = "1", ["keterangan"] = "",
                ["id_kategori_soal"] = (string)soal["id_kategori_soal"], ["pertanyaan"] = (string)soal["pertanyaan"],
                ["idProduk"] = (string)produk?["idProduk"], ["namaProduk"] = (string)produk?["namaProduk"],
                ["hargaProduk"] = (string)produk?["hargaProduk"],
                ["link_gambar"] = (string)soal["link_gambar"] ?? (string)produk?["link_gambar"], ["link_youtube"] = (string)soal["link_youtube"],
                ["timerSecond"] = (string)soal["timerSecond"], ["saldoTingkat"] = (string)soal["saldoTingkat"],
                ["namaA"] = (string)soal["namaA"], ["namaB"] = (string)soal["namaB"]
            }));
        });

        // The answer to the member's current question: value, medals and tickets won (0 when wrong, late or none).
        api.On("jawabSoalTim", r =>
        {
            if (!HashLoginOk(r)) return Ixvovia("0", "Sesi login tidak valid", Hadiah("0", "0", "0", "Sesi login tidak valid"));
            var user = r.Form("username");
            var k = Kuis(user);
            var soal = Store.Find("tim_kuis", "no", (string)k["kuis_no"] ?? "");
            var batas = Waktu(k, "batas");
            k["kuis_no"] = "";
            if (soal == null) return Ixvovia("0", "Tidak ada soal", Hadiah("0", "0", "0", "Tidak ada soal yang sedang dijawab"));
            if (batas == null || Clock.Now > batas.Value) return Ixvovia("0", "Terlambat", Hadiah("0", "0", "0", "Terlambat menjawab soal"));
            if (!Benar(soal, r)) return Ixvovia("1", "Jawaban salah", Hadiah("0", "0", "0", "Jawaban anda salah"));
            var m = Store.Member(user);
            string nilai = Angka((string)soal["saldoTingkat"]), medali = (string)soal["medali"] ?? "0", tiket = (string)soal["tiket"] ?? "0";
            m["saldo"] = (Int(m, "saldo") + int.Parse(nilai)).ToString();
            m["medali"] = (Int(m, "medali") + int.Parse(medali)).ToString();
            m["tiket"] = (Int(m, "tiket") + int.Parse(tiket)).ToString();
            k["menang"] = Clock.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return Ixvovia("1", "Jawaban benar", Hadiah(nilai, medali, tiket, "Jawaban anda benar"));
        });

        // GET {linkApi}?function=iklan: one advert of table tim_iklan (seeded: written by the admin).
        api.On("iklan", r =>
        {
            var semua = Store.All("tim_iklan").ToList();
            var iklan = semua[Rnd.Next(semua.Count)];
            return Ixvovia("1", "", new JsonArray(iklan.DeepClone()));
        });
    }

    // ---- old T.I.M state: table tb_tim, one row per member ----

    static JsonObject Tim(string user)
    {
        if (Store.Member(user) == null) return null;
        var t = Store.Find("tb_tim", "username", user);
        if (t == null) Store.Rows("tb_tim").Add(t = new JsonObject
        {
            ["username"] = user, ["nomor_soal"] = 0, ["skor"] = 0, ["status_masuk_tim"] = 1, ["soal_no"] = 0,
            ["soal_diberi"] = new JsonArray(), ["token_jawab"] = "", ["token_soal"] = ""
        });
        return t;
    }

    static JsonObject Ronde()
    {
        var ronde = Store.All("tim_ronde").FirstOrDefault();
        if (ronde == null) Store.Rows("tim_ronde").Add(ronde = new JsonObject { ["tim_ke"] = 0 });
        return ronde;
    }

    static JsonObject Soal(JsonObject t) => t == null ? null : Store.All("tim_soal").FirstOrDefault(s => Int(s, "no") == Int(t, "soal_no") && Int(t, "soal_no") != 0);

    // A new round is allowed while the entry of the day record is not used yet, or once the day has changed.
    static bool BolehRondeBaru(string user)
    {
        var h = Store.Find("tim_cek_hari", "username", user);
        return h != null && !((string)h["tanggal"] == Hari() && (string)h["dipakai"] == "1");
    }

    static string Hari() => Clock.Now.ToString("yyyy-MM-dd");

    // U = "e058" + 8 + "17" + md5(md5(md5(md5(user) + verification salt) + server salt) + mobile salt) + "dd" + 8
    static JsonObject TimOfU(string kunciUser)
    {
        if (kunciUser.Length < 46) return null;
        var m = Store.All("members").FirstOrDefault(x => Store.Md5(Store.Md5(Store.Md5(Store.Md5((string)x["username"])
            + "VERIFICATION_SALT_PLACEHOLDER") + "SERVER_SALT_PLACEHOLDER") + Mobile) == kunciUser.Substring(14, 32));
        return m == null ? null : Tim((string)m["username"]);
    }

    static JsonObject IssueToken(Req r, string field)
    {
        var m = Store.Member(r.Arg(0));
        string hashP = m == null ? null : HashP(m);
        if (m == null || Store.Md5(hashP + Mobile) != r.Arg(1))
            return new JsonObject { ["status"] = "0", ["token"] = "", ["keterangan"] = "Token tidak valid" };
        var t = Tim(r.Arg(0));
        t[field] = Guid.NewGuid().ToString("N");
        return new JsonObject { ["status"] = "1", ["token"] = (string)t[field], ["keterangan"] = "" };
    }

    static bool TokenOk(JsonObject t, string field, string hashed) =>
        !string.IsNullOrEmpty((string)t[field]) && Store.Md5((string)t[field] + Mobile) == hashed;

    // ---- quiz state: table tim_kuis_main, one row per member ----

    static JsonObject Kuis(string user)
    {
        var k = Store.Find("tim_kuis_main", "username", user);
        if (k == null) Store.Rows("tim_kuis_main").Add(k = new JsonObject { ["username"] = user, ["kuis_no"] = "", ["batas"] = "", ["menang"] = "" });
        return k;
    }

    static DateTime? Waktu(JsonObject o, string field) => DateTime.TryParse((string)o[field], out var w) ? w : (DateTime?)null;

    // Type 1: name and price; 2, 3, 8: price; 5, 7: name; 4, 6: the stored answer.
    static bool Benar(JsonObject soal, Req r)
    {
        var produk = Store.Find("tim_galeri", "idProduk", (string)soal["idProduk"] ?? "");
        string harga = Angka((string)produk?["hargaProduk"]), nama = Huruf((string)produk?["namaProduk"]);
        switch ((string)soal["id_kategori_soal"])
        {
            case "1": return produk != null && Huruf(r.Form("jawabanNamaProduk")) == nama && Angka(r.Form("jawabanHargaProduk")) == harga;
            case "2": case "3": case "8": return produk != null && Angka(r.Form("jawaban")) == harga;
            case "5": case "7": return produk != null && Huruf(r.Form("jawaban")) == nama;
            default: return Huruf(r.Form("jawaban")) != "" && Huruf(r.Form("jawaban")) == Huruf((string)soal["jawaban"]);
        }
    }

    static string Angka(string s)
    {
        var a = new string((s ?? "").Replace(".00", "").Where(char.IsDigit).ToArray()).TrimStart('0');
        return a == "" ? "0" : a;
    }
    static string Huruf(string s) => string.Join(" ", (s ?? "").ToUpperInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries));

    static JsonArray Tolak(string keterangan) => new JsonArray(new JsonObject { ["bolehMasuk"] = "0", ["keterangan"] = keterangan });

    static JsonArray Hadiah(string nilai, string medali, string tiket, string keterangan) => new JsonArray(new JsonObject
    {
        ["nilaiTekan"] = nilai, ["rewardBertambah"] = medali, ["tiketBertambah"] = tiket, ["keterangan"] = keterangan
    });

    static int Int(JsonObject o, string field) => o != null && int.TryParse(o[field]?.ToString(), out var v) ? v : 0;
    static string Text(JsonObject m, string field, string def) => (string)m[field] ?? def;
}
