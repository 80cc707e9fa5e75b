// Stand-in for the shop's backend: login/logout, clock, gold and game tickets, admin notices and order-change notices (app shell).
using System.Text.Json.Nodes;
using static Reply;

public sealed class ShellPart : IPart
{
    const int MinSN = 1; // SNs a member must have entered for the free BidBalang-2 ticket

    public void Register(Api api)
    {
        // POSTed form API: username + password -> new loginCode (the client keeps hashP = md5(password) itself).
        api.On("login", r =>
        {
            var m = Store.Member(r.Form("username") ?? "");
            var password = r.Form("password") ?? "";
            if (m == null || Store.Md5(password) != HashP(m))
                return Ixvovia("0", "Username atau password salah", new JsonArray());
            m["loginCode"] = Guid.NewGuid().ToString("N").Substring(0, 16);
            m["ipAddress"] = r.Form("ipAddress");
            m["browser"] = r.Form("browser");
            return Ixvovia("1", "Login berhasil", new JsonArray(new JsonObject
            {
                ["username"] = (string)m["username"],
                ["loginCode"] = (string)m["loginCode"],
                ["namaTimer"] = Text(m, "namaTimer", (string)m["username"] + "timer"),
                ["blacklist"] = Text(m, "blacklist", "0"),
                ["loginMulti"] = "0",
                ["statusKoar"] = "0",
                ["konfirmasiEmail"] = "1",
                ["versionCode"] = "1"
            }));
        });

        api.On("logout", r =>
        {
            var m = Store.Member(r.Arg(0));
            if (m == null) return Keterangan("0", "Member tidak ditemukan");
            m["loginCode"] = "";
            return Keterangan("1", "Logout berhasil");
        });

        api.On("ambil_waktu", r =>
        {
            var t = Clock.Now;
            return new JsonObject
            {
                ["tanggal"] = t.ToString("yyyy-MM-dd"), ["year"] = t.Year.ToString(), ["month"] = t.Month.ToString(),
                ["day"] = t.Day.ToString(), ["hour"] = t.Hour.ToString(), ["minute"] = t.Minute.ToString(), ["second"] = t.Second.ToString()
            };
        });

        api.On("cek_poin", r =>
        {
            var m = Store.Member(r.Arg(0));
            return new JsonObject { ["username"] = r.Arg(0), ["gold"] = m == null ? "0" : Gold(m).ToString() };
        });

        // goldlebih/poin_mbr/{user}/{goldBefore}/{goldAfter}/{game}/{paket}/ini_mobile: pay a game ticket.
        api.On("goldlebih", r =>
        {
            var m = Store.Member(r.Arg(0));
            string game = r.Arg(3), paket = r.Arg(4);
            int harga = game == "tim" ? 10 : game == "bid2" ? 100 : game == "bid" && paket == "1" ? 50 : game == "bid" && paket == "2" ? 100 : game == "bid" && paket == "3" ? 150 : -1;
            if (m == null || harga < 0) return Keterangan("0", "Pembelian tidak dikenal");
            int gold = Gold(m);
            if (gold < harga && !(game == "bid2" && Shared(r.Arg(0)) && SnCount(r.Arg(0)) >= MinSN))
                return Keterangan("0", "Pembelian Gagal, Poin Anda Tidak Mencukupi");
            m["gold"] = Math.Max(0, gold - harga).ToString();
            var bayar = Store.Find("status_bayar", "username", r.Arg(0));
            if (bayar == null) Store.Rows("status_bayar").Add(bayar = new JsonObject { ["username"] = r.Arg(0) });
            bayar["status_bayar_" + game] = "1";
            if (game != "tim") { bayar["jenis_bid"] = game; bayar["paket_bid"] = paket; }
            bayar["tanggal_bayar_" + game] = Clock.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return Keterangan("1", "Pembelian berhasil");
        });

        api.On("status_share_event", r => Shared(r.Arg(0))
            ? Keterangan("1", "Event sudah dibagikan")
            : Keterangan("0", "Gold Anda kurang dan Anda belum membagikan event IxvoVia"));

        api.On("banyak_input_sn", r => SnCount(r.Arg(0)) >= MinSN
            ? Keterangan("1", "SN sudah diinput")
            : Keterangan("0", "Gold Anda kurang dan Anda belum menginput SN Hokki"));

        // Server notice of the day (table info_server, written by the admin): shown by the launcher when status is 1.
        api.On("ambil_info_server", r =>
        {
            var today = Clock.Now.ToString("yyyy-MM-dd");
            var info = Store.All("info_server").FirstOrDefault(x => (string)x["tanggal"] == today && (int?)x["status"] == 1);
            return info != null ? info.DeepClone() : new JsonObject { ["no"] = 0, ["tanggal"] = today, ["status"] = 0 };
        });

        // Admin notices (table notifikasi, seeded: written by the admin, not by the app).
        api.On("cekNotifikasi", r =>
        {
            if (!HashLoginOk(r)) return Ixvovia("0", "Login tidak valid", new JsonArray(new JsonObject { ["dataNotif"] = new JsonArray() }));
            var list = new JsonArray();
            foreach (var n in Store.All("notifikasi").Where(n => (string)n["username"] == r.Form("username") && (string)n["status"] != "1"))
                list.Add(n.DeepClone());
            return Ixvovia("1", "Notifikasi", new JsonArray(new JsonObject { ["dataNotif"] = list }));
        });

        api.On("bacaNotifikasi", r =>
        {
            var n = Store.All("notifikasi").FirstOrDefault(x => (string)x["id"] == r.Form("id") && (string)x["username"] == r.Form("username"));
            if (!HashLoginOk(r) || n == null) return Ixvovia("0", "Notifikasi tidak ditemukan", new JsonArray());
            n["status"] = "1";
            return Ixvovia("1", "Notifikasi dibaca", new JsonArray());
        });

        // Order-change notices: the status part's notif_transaksi rows {username, keterangan, dibaca}; dikirim "1" once pushed.
        api.On("cek_perubahan_pesanan", r =>
        {
            var n = Store.All("notif_transaksi").FirstOrDefault(x => (string)x["username"] == r.Arg(0) && (string)x["dikirim"] != "1");
            return n == null ? Keterangan("0", "Tidak ada perubahan pesanan") : Keterangan("1", (string)n["keterangan"]);
        });

        api.On("ubah_status_notif_pesanan", r =>
        {
            foreach (var n in Store.All("notif_transaksi").Where(x => (string)x["username"] == r.Arg(0)))
                n["dikirim"] = "1";
            return Keterangan("1", "Notifikasi pesanan dikirim");
        });
    }

    static string Text(JsonObject m, string field, string def) => (string)m[field] ?? def;
    static int Gold(JsonObject m) => int.TryParse((string)m["gold"], out var g) ? g : 0;

    // hashLogin = md5(md5(username) + loginCode), loginCode from the last login
    static bool Shared(string user) => (string)Store.Find("share_event", "username", user)?["status"] == "1";

    // SNs the member entered (catalogue's cek_dan_tambah_sn sets their owner)
    static int SnCount(string user) => Store.All("sn").Count(s => (string)s["owner"] == user);

}
