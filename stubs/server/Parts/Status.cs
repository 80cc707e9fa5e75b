// Stand-in for the shop's backend: purchase history (orders by stage), order lines, transaction notices, the upload token
// handshake, receipt confirmation and complaints.
using System.Text.Json.Nodes;
using static Reply;

public sealed class StatusPart : IPart
{
    // Salts (app, verify, user) of the screens that run the upload handshake, as written in their code: KonfirmasiPembelian
    // retail, KonfirmasiPembelian dus, TransaksiPembelian retail, TransaksiPembelian dus.
    static readonly string[][] Salts =
    {
        new[] { "APP_SALT_PLACEHOLDER", "VERIFICATION_SALT_PLACEHOLDER", "USER_SALT_PLACEHOLDER" },
        new[] { "<APP_SALT>", "<VERIFY_SALT>", "<NAME_SALT>" },
        new[] { "<APP_SALT>", "<VERIFICATION_SALT>", "<SECONDARY_SALT>" },
        new[] { "<MOBILE_SALT>", "<VERIFICATION_SALT>", "<BRAND_SALT>" },
    };

    public void Register(Api api)
    {
        // Orders of a member (table orders; kind retail|dus, stage KP|SP|TP). Konfirmasi (KP) lists every order not yet
        // processed (KP and SP) with its payment state, Status (SP) those whose proof was sent, Transaksi (TP) the processed.
        foreach (var stage in new[] { "KP", "SP", "TP" })
            foreach (var kind in new[] { "retail", "dus" })
            {
                var suffix = kind == "dus" ? "_dus" : "";
                // {user}/{urutan}: "1" oldest first, else newest first.
                api.On("ambil_nota_" + stage + "_no_space" + suffix, r => Orders(r.Arg(0), stage, kind, "", r.Arg(1)));
                // {user}/{text}/{urutan}: orders whose number or an item name contains the text.
                api.On("ambil_nota_" + stage + suffix, r => Orders(r.Arg(0), stage, kind, r.Arg(1), r.Arg(2)));
            }
        // {kodea}: the order's lines.
        api.On("ambil_nota_nomor", r => Lines(r.Arg(0), "retail"));
        api.On("ambil_nota_nomor_dus", r => Lines(r.Arg(0), "dus"));

        // {user}: the oldest unread transaction notice; baca_ marks the member's notices read.
        api.On("ambil_notif_transaksi", r =>
        {
            var n = Unread(r.Arg(0)).FirstOrDefault();
            return n == null ? Keterangan("0", "Tidak ada notifikasi transaksi baru") : Keterangan("1", (string)n["keterangan"]);
        });
        api.On("baca_notif_transaksi", r =>
        {
            var unread = Unread(r.Arg(0)).ToList();
            foreach (var n in unread) n["dibaca"] = "1";
            return unread.Count == 0 ? Keterangan("0", "Tidak ada notifikasi transaksi yang belum dibaca") : Keterangan("1", "Notifikasi telah dibaca");
        });

        // {user}/{md5(hashP + app salt)}: a new single-use token for a member whose password hash checks with a screen's salt.
        api.On("request_token_upload", r =>
        {
            var m = Store.Member(r.Arg(0));
            if (m == null || !Salts.Any(s => Store.Md5((string)m["hashP"] + s[0]) == r.Arg(1)))
                return new { status = "0", token = "" };
            m["tokenUpload"] = Guid.NewGuid().ToString("N");
            return new { status = "1", token = (string)m["tokenUpload"] };
        });
        // {any}/{U}/{md5(token + app salt)}/ini_mobile, U = "e058" + 8 + "17" + H + "dd" + 8, H = the member's name hashed
        // with the same screen's salts. A pass uses the token up and allows the member one complaint.
        api.On("cekTokenUpload", r =>
        {
            var u = r.Arg(0);
            if (u.Length == 56 && u.StartsWith("e058") && u.Substring(12, 2) == "17" && u.Substring(46, 2) == "dd")
                foreach (var m in Store.All("members"))
                    foreach (var s in Salts)
                        if ((string)m["tokenUpload"] != null && NameHash((string)m["username"], s) == u.Substring(14, 32)
                            && Store.Md5((string)m["tokenUpload"] + s[0]) == r.Arg(1))
                        {
                            m["tokenUpload"] = null;
                            m["uploadVerified"] = "1";
                            return Keterangan("1", "Token valid");
                        }
            return Keterangan("0", "Verifikasi gagal, silahkan login ulang dan coba lagi");
        });

        // {user}/{kodea}/0/: receipt of a shipped order; {user}/{kodea}/1/{subjek}/{isi}/{foto}: a complaint without photo.
        api.On("konfirmasi_dan_komplain_pesanan", r => Pesan(r, "retail"));
        api.On("konfirmasi_dan_komplain_pesanan_dus", r => Pesan(r, "dus"));
        // Multipart username, kodeA, statusKomplain, subjek, isiKomplain, file: a complaint with photo; plain text reply.
        api.Path("/post_image_komplain.php", ctx => UploadKomplain(ctx, "retail"));
        api.Path("/post_image_komplain_dus.php", ctx => UploadKomplain(ctx, "dus"));
    }

    static bool Has(string value, string text) => value != null && value.Contains(text, StringComparison.OrdinalIgnoreCase);

    static JsonArray Orders(string user, string stage, string kind, string text, string urutan)
    {
        var rows = Store.All("orders").Where(o => (string)o["username"] == user && (string)o["kind"] == kind
            && ((string)o["stage"] == stage || stage == "KP" && (string)o["stage"] == "SP")
            && (text.Trim() == "" || Has((string)o["kodea"], text.Trim()) || Store.All("order_lines").Any(l =>
                (string)l["kodea"] == (string)o["kodea"] && (string)l["kind"] == kind && Has((string)l["namaitem"], text.Trim()))));
        rows = urutan == "1" ? rows.OrderBy(o => (string)o["tgl"]).ThenBy(o => (string)o["kodea"])
            : rows.OrderByDescending(o => (string)o["tgl"]).ThenByDescending(o => (string)o["kodea"]);
        return new JsonArray(rows.Select(o => o.DeepClone()).ToArray());
    }

    static JsonArray Lines(string kodea, string kind) => new JsonArray(Store.All("order_lines")
        .Where(l => (string)l["kodea"] == kodea && (string)l["kind"] == kind).Select(l => l.DeepClone()).ToArray());

    static IEnumerable<JsonObject> Unread(string user) =>
        Store.All("notif_transaksi").Where(n => (string)n["username"] == user && (string)n["dibaca"] != "1");

    static string NameHash(string user, string[] s) => Store.Md5(Store.Md5(Store.Md5(Store.Md5(user) + s[1]) + s[2]) + s[0]);

    static JsonObject Shipped(string user, string kodea, string kind) => Store.All("orders").FirstOrDefault(o =>
        (string)o["username"] == user && (string)o["kodea"] == kodea && (string)o["kind"] == kind && (string)o["stage"] == "TP");

    static object Pesan(Req r, string kind)
    {
        var order = Shipped(r.Arg(0), r.Arg(1), kind);
        if (r.Arg(2) == "1") return Komplain(r.Arg(0), r.Arg(1), kind, r.Arg(3), r.Arg(4), null);
        if (order == null) return Keterangan("0", "Nota " + r.Arg(1) + " tidak ditemukan");
        if ((string)order["keterangan"] != "1" && (string)order["keterangan"] != "2")
            return Keterangan("0", "Pesanan nota " + r.Arg(1) + " sudah dikonfirmasi atau dikomplain");
        order["keterangan"] = "3";
        return Keterangan("1", "Terima kasih, pesanan nota " + r.Arg(1) + " telah dikonfirmasi diterima");
    }

    // A complaint on an order shipped in full or in part ("1"/"2"), after a passed token check: stored in table komplain
    // (the photo as lampiran), and the order marked "4".
    static JsonObject Komplain(string user, string kodea, string kind, string subjek, string isi, IFormFile file)
    {
        var m = Store.Member(user);
        var order = Shipped(user, kodea, kind);
        if (m == null || order == null) return new JsonObject { ["status"] = "0", ["keterangan"] = "Nota " + kodea + " tidak ditemukan" };
        string error = null;
        if ((string)order["keterangan"] != "1" && (string)order["keterangan"] != "2") error = "Pesanan nota " + kodea + " sudah dikonfirmasi atau dikomplain";
        else if ((string)m["uploadVerified"] != "1") error = "Verifikasi gagal, silahkan login ulang dan coba lagi";
        else if (string.IsNullOrWhiteSpace(subjek) || string.IsNullOrWhiteSpace(isi)) error = "Silahkan isi subjek dan detil komplain anda.";
        else if (file != null && file.Length > 2 * 1024 * 1024) error = "Maaf, ukuran foto harus kurang dari sama dengan 2Mb";
        else if (file != null && !new[] { ".jpg", ".jpeg", ".png" }.Contains(System.IO.Path.GetExtension(file.FileName).ToLowerInvariant()))
            error = "Maaf, Ekstensi file hanya boleh JPG, JPEG, PNG";
        m["uploadVerified"] = null;
        if (error != null) return new JsonObject { ["status"] = "0", ["keterangan"] = error };
        var lampiran = file == null ? null : Store.Save(file);
        Store.Rows("komplain").Add(new JsonObject
        {
            ["username"] = user, ["kodea"] = kodea, ["kind"] = kind, ["subjek"] = subjek, ["isi"] = isi, ["lampiran"] = lampiran,
            ["tgl"] = Clock.Now.ToString("yyyy-MM-dd HH:mm:ss"),
        });
        order["keterangan"] = "4";
        order["lampiran"] = lampiran;
        return new JsonObject { ["status"] = "1", ["keterangan"] = "Komplain nota " + kodea + " telah kami terima, silahkan cek pesan komplain pada website" };
    }

    static async Task UploadKomplain(HttpContext ctx, string kind)
    {
        var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
        string reply;
        lock (Api.Lock)
            reply = form?.Files["file"] == null || form.Files["file"].Length == 0 ? "Maaf, foto pendukung tidak ditemukan"
                : (string)Komplain(form["username"], form["kodeA"], kind, form["subjek"], form["isiKomplain"], form.Files["file"])["keterangan"];
        await Api.Reply(ctx, reply);
    }
}
