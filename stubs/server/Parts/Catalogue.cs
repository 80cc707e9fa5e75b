// Stand-in for the shop's backend: shoe catalogue, product views/ratings/colour photos, the retail cart, serial numbers and sign-up.
using System.Globalization;
using System.Text.Json.Nodes;
using static Reply;
using System.Text.RegularExpressions;

public sealed class CataloguePart : IPart
{
    static readonly string[] ProductFields = { "no", "nama", "uk", "fotou", "bahan", "poin", "harga", "wrn",
        "warna1", "warna2", "warna3", "warna4", "warna5", "warna6", "warna7", "warna8", "warna9" };
    static readonly string[] CartFields = { "id_pesan", "namaitem", "warna", "ukuran", "harga", "jumlah", "urlFoto" };
    static readonly string[] CartDusFields = { "id_pesan", "racikan", "sepatu", "warna", "ukuran", "assort", "harga", "jumlah", "urlFoto" };

    public void Register(Api api)
    {
        // {kategori}/{urutan}: the category's products in the chosen order.
        api.On("ambil_galeri_rinci_no_space", r => Galeri(r.Arg(0), "", r.Arg(1)));
        // {kategori}/{text}/{urutan}: the same, names containing the text.
        api.On("ambil_galeri_rinci", r => Galeri(r.Arg(0), r.Arg(1), r.Arg(2)));

        api.On("AmbilSepatu_by_idProduk", r =>
            Store.All("products").Where(p => (string)p["no"] == r.Arg(0)).Select(p => Pick(p, ProductFields)).ToArray());

        // {nama}: counts one view of the product and answers the count.
        api.On("lihat_sepatu", r =>
        {
            var p = Store.Find("products", "nama", r.Arg(0));
            if (p == null) return new { dilihat = "0" };
            p["dilihat"] = (Int((string)p["dilihat"]) + 1).ToString();
            return new { dilihat = (string)p["dilihat"] };
        });

        api.On("ambil_bintang", r => new { bintang = (string)Store.Find("products", "nama", r.Arg(0))?["bintang"] ?? "0" });

        // {no}: photo files, the main colour's (fotou) and one per further colour (warna1..9, empty when none).
        api.On("ambil_warna_sepatu", r =>
        {
            var p = Store.Find("products", "no", r.Arg(0));
            var o = new JsonObject { ["wrn"] = (string)p?["wrn"], ["fotou"] = (string)p?["fotou"] };
            for (int i = 1; i <= 9; i++) o["warna" + i] = (string)p?["foto" + i] ?? "";
            return o;
        });

        // {user}/{nama}/{warna}/{ukuran}/{harga}/{jumlah}/ini_mobile/: puts pairs of a product in the member's cart.
        api.On("tambah_keranjang", r =>
        {
            var user = r.Arg(0);
            var p = Store.Find("products", "nama", r.Arg(1));
            string warna = r.Arg(2), ukuran = r.Arg(3);
            if (Store.Member(user) == null) return Keterangan("0", "Silahkan login terlebih dahulu");
            if (p == null) return Keterangan("0", "Sepatu tidak ditemukan");
            var colour = Colours(p).FirstOrDefault(c => c.Key == warna);
            if (colour.Key == null) return Keterangan("0", "Warna " + warna + " tidak tersedia");
            if (!Sizes(p).Contains(ukuran)) return Keterangan("0", "Ukuran " + ukuran + " tidak tersedia");
            if (!int.TryParse(r.Arg(5), out var jumlah) || jumlah < 1) return Keterangan("0", "Jumlah sepatu minimal 1");
            var row = Store.All("carts").FirstOrDefault(c => (string)c["username"] == user && (string)c["namaitem"] == (string)p["nama"]
                && (string)c["warna"] == warna && (string)c["ukuran"] == ukuran);
            if (row != null)
                row["jumlah"] = (Int((string)row["jumlah"]) + jumlah).ToString();
            else
                Store.Rows("carts").Add(new JsonObject
            {
                ["id_pesan"] = (Store.All("carts").Select(c => Int((string)c["id_pesan"])).DefaultIfEmpty(0).Max() + 1).ToString(),
                ["username"] = user,
                ["no"] = (string)p["no"],
                ["namaitem"] = (string)p["nama"],
                ["warna"] = warna,
                ["ukuran"] = ukuran,
                ["harga"] = (string)p["harga"],
                ["jumlah"] = jumlah.ToString(),
                ["urlFoto"] = colour.Value,
                ["tanggal"] = Clock.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            });
            return Keterangan("1", jumlah + " pasang " + (string)p["nama"] + " ditambahkan ke keranjang");
        });

        api.On("ambil_keranjang", r =>
            Store.All("carts").Where(c => (string)c["username"] == r.Arg(0)).Select(c => Pick(c, CartFields)).ToArray());

        // Box cart rows are stored by tambah_keranjang_dus (purchase part).
        api.On("ambil_keranjang_dus", r =>
            Store.All("carts_dus").Where(c => (string)c["username"] == r.Arg(0)).Select(c => Pick(c, CartDusFields)).ToArray());

        // {SN}: an SN that is known and not used yet may be used to sign up.
        api.On("cek_sn_terdaftar", r =>
        {
            var s = Store.Find("sn", "sn", r.Arg(0));
            if (s == null) return new { cek_sn_terdaftar = "0", keterangan = "SN " + r.Arg(0) + " tidak terdaftar" };
            if (Used(s)) return new { cek_sn_terdaftar = "0", keterangan = "SN " + r.Arg(0) + " sudah digunakan" };
            return (object)new { cek_sn_terdaftar = "1", keterangan = "SN valid, silahkan daftar", sn = (string)s["sn"],
                point = (string)s["point"], jenisSN = (string)s["jenisSN"] };
        });

        // {user}/{SN}/ini_mobile: the member takes an unused SN.
        api.On("cek_dan_tambah_sn", r =>
        {
            var user = r.Arg(0);
            var s = Store.Find("sn", "sn", r.Arg(1));
            if (Store.Member(user) == null) return new { status = 0, keterangan = "Silahkan login terlebih dahulu" };
            if (s == null) return new { status = 0, keterangan = "SN " + r.Arg(1) + " tidak terdaftar" };
            if (Used(s)) return new { status = 0, keterangan = "SN " + r.Arg(1) + " sudah digunakan" };
            Take(s, user);
            return new { status = 1, keterangan = "SN " + r.Arg(1) + " berhasil ditambahkan, poin " + (string)s["point"] };
        });

        // {username}/{password}/{SN}/ini_mobile: a new member, who takes the SN.
        api.On("daftar_baru", r =>
        {
            string user = r.Arg(0), password = r.Arg(1);
            var s = Store.Find("sn", "sn", r.Arg(2));
            if (!Regex.IsMatch(user, "^[A-Za-z0-9_]{3,20}$"))
                return new { cek_daftar = "0", keterangan = "Username 3-20 huruf, angka atau _" };
            if (Store.Member(user) != null) return new { cek_daftar = "0", keterangan = "Username " + user + " sudah dipakai" };
            if (password.Length < 6) return new { cek_daftar = "0", keterangan = "Password minimal 6 karakter" };
            if (s == null) return new { cek_daftar = "0", keterangan = "SN " + r.Arg(2) + " tidak terdaftar" };
            if (Used(s)) return new { cek_daftar = "0", keterangan = "SN " + r.Arg(2) + " sudah digunakan" };
            Store.Rows("members").Add(new JsonObject
            {
                ["username"] = user, ["password"] = password, ["hashP"] = Store.Md5(password),
                ["loginCode"] = "", ["namaTimer"] = user + "timer", ["gold"] = "0", ["nama"] = user,
            });
            Take(s, user);
            return new { cek_daftar = "1", keterangan = "Pendaftaran " + user + " berhasil, silahkan login" };
        });
    }

    // Sort codes: 0 name a-z, 1 name z-a, 2 cheapest, 3 dearest, 4 newest, 5 oldest.
    static JsonObject[] Galeri(string kategori, string text, string urutan)
    {
        var rows = Store.All("products").Where(p => (string)p["kategori"] == kategori
            && ((string)p["nama"]).Contains(text.Trim(), StringComparison.OrdinalIgnoreCase));
        rows = urutan switch
        {
            "1" => rows.OrderByDescending(p => (string)p["nama"], StringComparer.OrdinalIgnoreCase),
            "2" => rows.OrderBy(p => Price(p)),
            "3" => rows.OrderByDescending(p => Price(p)),
            "4" => rows.OrderByDescending(p => Int((string)p["no"])),
            "5" => rows.OrderBy(p => Int((string)p["no"])),
            _ => rows.OrderBy(p => (string)p["nama"], StringComparer.OrdinalIgnoreCase),
        };
        return rows.Select(p => Pick(p, ProductFields)).ToArray();
    }

    // colour name -> photo file: the main colour (wrn, fotou), then warnaN with fotoN
    static IEnumerable<KeyValuePair<string, string>> Colours(JsonObject p)
    {
        yield return new KeyValuePair<string, string>((string)p["wrn"], (string)p["fotou"]);
        for (int i = 1; i <= 9; i++)
            if (!string.IsNullOrEmpty((string)p["warna" + i]))
                yield return new KeyValuePair<string, string>((string)p["warna" + i], (string)p["foto" + i]);
    }

    // "NN - NN" -> every size in the range; other texts (sandals) -> none
    static IEnumerable<string> Sizes(JsonObject p)
    {
        var m = Regex.Match((string)p["uk"] ?? "", @"^(\d\d) - (\d\d)$");
        if (!m.Success) return new string[0];
        int from = int.Parse(m.Groups[1].Value), to = int.Parse(m.Groups[2].Value);
        return Enumerable.Range(from, Math.Max(0, to - from + 1)).Select(i => i.ToString());
    }

    static bool Used(JsonObject s) => !string.IsNullOrEmpty((string)s["owner"]);

    static void Take(JsonObject s, string user)
    {
        s["owner"] = user;
        s["tanggal"] = Clock.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    static JsonObject Pick(JsonObject row, string[] fields)
    {
        var o = new JsonObject();
        foreach (var f in fields) o[f] = (string)row[f];
        return o;
    }

    static int Int(string s) => int.TryParse(s, out var i) ? i : 0;
    static decimal Price(JsonObject p) => decimal.Parse((string)p["harga"], CultureInfo.InvariantCulture);
}
