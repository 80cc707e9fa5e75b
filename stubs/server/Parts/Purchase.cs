// Stand-in for the shop's backend: shoes sold by the box (assortments, prices, box cart) and the payment proof uploads.
using System.Text.Json.Nodes;
using static Reply;

public sealed class PurchasePart : IPart
{
    public void Register(Api api)
    {
        api.On("ambil_nama_sepatu_assortment", r => Store.All("sepatu_dus")
            .Where(s => Assortments((string)s["id_sepatu"]).Any())
            .Select(s => new { id_sepatu = (string)s["id_sepatu"], nama = (string)s["nama"], fotou = (string)s["fotou"] }).ToArray());

        // {id_sepatu}/{jumlah_dus}: every assortment of the shoe, priced for that many boxes.
        api.On("ambil_data_assortment", r =>
        {
            var shoe = Store.Find("sepatu_dus", "id_sepatu", r.Arg(0));
            if (shoe == null || !int.TryParse(r.Arg(1), out var boxes) || boxes < 1) return new JsonArray();
            return new JsonArray(Assortments(r.Arg(0)).Select(a => (JsonNode)Priced(shoe, a, boxes)).ToArray());
        });

        // {id_sepatu}/{n}/: the n-th assortment of the shoe.
        api.On("ambil_assortment_dari_urutan", r =>
        {
            var shoe = Store.Find("sepatu_dus", "id_sepatu", r.Arg(0));
            var a = shoe == null ? null : Assortments(r.Arg(0)).FirstOrDefault(x => (string)x["urutan"] == r.Arg(1));
            if (a == null) return new { status = "0", keterangan = "Sepatu dengan assortment tersebut tidak ada" };
            return Priced(shoe, a, 1);
        });

        // {id_sepatu}: the shoe's colours, warna1..9, unused slots null.
        api.On("ambil_warna_sepatu_dus", r =>
        {
            var shoe = Store.Find("sepatu_dus", "id_sepatu", r.Arg(0));
            var o = new JsonObject();
            for (int i = 1; i <= 9; i++) o["warna" + i] = shoe == null ? null : (string)shoe["warna" + i];
            return o;
        });

        // {user}/{id_sepatu}/{n}/{jumlah}/{warna}/ini_mobile: puts boxes of an assortment in the member's box cart.
        api.On("tambah_keranjang_dus", r =>
        {
            var user = r.Arg(0);
            var shoe = Store.Find("sepatu_dus", "id_sepatu", r.Arg(1));
            var a = shoe == null ? null : Assortments(r.Arg(1)).FirstOrDefault(x => (string)x["urutan"] == r.Arg(2));
            var warna = r.Arg(4);
            if (Store.Member(user) == null) return Keterangan("0", "User tidak ditemukan, silahkan login ulang");
            if (a == null) return Keterangan("0", "Sepatu dengan assortment tersebut tidak ada, data gagal ditambahkan");
            if (!int.TryParse(r.Arg(3), out var jumlah) || jumlah < 1) return Keterangan("0", "Jumlah dus minimal 1");
            if (warna == "" || !Enumerable.Range(1, 9).Any(i => (string)shoe["warna" + i] == warna))
                return Keterangan("0", "Warna tidak tersedia untuk sepatu ini");
            var carts = Store.Rows("carts_dus");
            var row = Store.All("carts_dus").FirstOrDefault(c => (string)c["username"] == user && (string)c["id_sepatu"] == (string)shoe["id_sepatu"]
                && (string)c["urutan"] == (string)a["urutan"] && (string)c["warna"] == warna);
            if (row != null)
                row["jumlah"] = (int.Parse((string)row["jumlah"]) + jumlah).ToString();
            else
                carts.Add(new JsonObject
                {
                    ["id_pesan"] = (carts.Count == 0 ? 1 : Store.All("carts_dus").Max(c => int.Parse((string)c["id_pesan"])) + 1).ToString(),
                    ["username"] = user,
                    ["id_sepatu"] = (string)shoe["id_sepatu"],
                    ["urutan"] = (string)a["urutan"],
                    ["racikan"] = (string)a["nama"],
                    ["sepatu"] = (string)shoe["nama"],
                    ["warna"] = warna,
                    ["ukuran"] = (string)a["ukuran"],
                    ["assort"] = (string)a["jumlah"],
                    ["harga"] = (string)Priced(shoe, a, 1)["hargaHarusBayar"],
                    ["jumlah"] = jumlah.ToString(),
                    ["urlFoto"] = (string)shoe["fotou"],
                });
            return Keterangan("1", jumlah + " dus " + (string)shoe["nama"] + " (" + (string)a["nama"] + ") ditambahkan ke keranjang");
        });

        api.Path("/post_image.php", ctx => Upload(ctx, "retail"));
        api.Path("/post_image_dus.php", ctx => Upload(ctx, "dus"));
    }

    static IEnumerable<JsonObject> Assortments(string idSepatu) =>
        Store.All("assortments").Where(a => (string)a["id_sepatu"] == idSepatu).OrderBy(a => int.Parse((string)a["urutan"]));

    // Price of `boxes` boxes: pairs in a box x price per pair x boxes, then the shoe's discounts (percent) one after the other.
    static JsonObject Priced(JsonObject shoe, JsonObject a, int boxes)
    {
        var sizes = ((string)a["ukuran"]).Split(',').Select(s => s.Trim()).ToArray();
        var pairs = ((string)a["jumlah"]).Split(',').Sum(s => int.Parse(s.Trim()));
        long total = (long)pairs * long.Parse((string)shoe["hargaSepasang"]) * boxes, pay = total;
        string d1 = (string)shoe["diskonPertama"], d2 = (string)shoe["diskonKedua"], after1 = null, after2 = null;
        if (d1 != null) { pay -= pay * int.Parse(d1) / 100; after1 = pay.ToString(); }
        if (d2 != null) { pay -= pay * int.Parse(d2) / 100; after2 = pay.ToString(); }
        var o = new JsonObject
        {
            ["id"] = (string)a["urutan"], ["nama"] = (string)a["nama"], ["macam_ukuran"] = sizes.Length.ToString(),
            ["ukuran"] = (string)a["ukuran"], ["jumlah"] = (string)a["jumlah"], ["hargaTotalSepatu"] = total.ToString(),
            ["diskonPertama"] = d1, ["hargaSetelahDiskonPertama"] = after1, ["diskonKedua"] = d2, ["hargaSetelahDiskonKedua"] = after2,
            ["hargaHarusBayar"] = pay.ToString(),
        };
        for (int i = 1; i <= 9; i++) o["warna" + i] = (string)shoe["warna" + i];
        return o;
    }

    // Multipart userNAME, kodeA, kargo, file: the proof of a payment awaited (stage KP) for the member's order of this kind.
    static async Task Upload(HttpContext ctx, string kind)
    {
        var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
        string reply;
        lock (Api.Lock) reply = Proof(form, kind);
        await Api.Reply(ctx, reply);
    }

    static string Proof(IFormCollection form, string kind)
    {
        var file = form?.Files["file"];
        if (file == null || file.Length == 0) return "Maaf, file bukti transfer tidak ditemukan";
        string user = form["userNAME"], kodeA = form["kodeA"];
        var order = Store.All("orders").FirstOrDefault(o => (string)o["kodea"] == kodeA && (string)o["username"] == user && (string)o["kind"] == kind);
        if (Store.Member(user) == null || order == null) return "Maaf, nota " + kodeA + " tidak ditemukan";
        if ((string)order["stage"] != "KP" || (string)order["statusPembayaran"] == "Sedang diproses" || (string)order["statusPembayaran"] == "Lunas")
            return "Maaf, bukti transfer nota " + kodeA + " sudah diterima";
        if (file.Length > 2 * 1024 * 1024) return "Maaf, ukuran file harus kurang dari sama dengan 2Mb";
        var ext = System.IO.Path.GetExtension(file.FileName).ToLowerInvariant();
        if (ext != ".jpg" && ext != ".jpeg" && ext != ".png") return "Maaf, Ekstensi file hanya boleh JPG, JPEG, PNG";
        order["bukti"] = Store.Save(file);
        order["statusPembayaran"] = "Sedang diproses";
        order["stage"] = "SP";
        return "Bukti transfer nota " + kodeA + " berhasil diupload, silahkan tunggu verifikasi";
    }
}
