/*
 * Checks the shop side of the app through the host: category lists with sort and search, product
 * detail and its buy dialogs, retail and box carts, pictures, and serial numbers for sign-up and
 * the SN Hokki page, comparing screens, toasts and rows the server stored. Server data arrives
 * asynchronously, so Open taps and then Loaded polls through Until until no HUD or progress dialog
 * shows, then calls Host.Idle. Failure tests make one server function fail or switch the network
 * off, and Reconnected then checks the reconnect HUD, that no screen which failed to load stayed
 * on the stack, that no error was recorded, and that the app got back to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Macaw.UIComponents;
using Xunit;
using Res = Android.Content.Res.Resources;

namespace RalriRa.Tests
{
    // Catalogue, product detail, carts (issue 3); serial numbers and sign-up (issue 7).
    public class CatalogueTests : AppTest
    {
        [Fact]
        public void ACategoryListsItsProductsAndSearchAndSortReloadIt()
        {
            LogIn();
            Open("btnManShoes");
            Assert.IsType<Galeri>(Host.Top);
            Assert.Equal("Produk Man Shoes", Host.Top.Title);
            // The three products come in name order.
            Assert.Equal(new[] { "Dijon Man", "Loafer Santai", "Oxford Classic" }, Column("recyclerView", "crewMemberItem_Name"));
            Assert.Equal("Rp135.800", Host.Text("crewMemberItem_harga"));

            Host.Tap("spinner1#3");
            // Sort option 3 reorders the same three products.
            Assert.Equal(new[] { "Oxford Classic", "Dijon Man", "Loafer Santai" }, Column("recyclerView", "crewMemberItem_Name"));

            Host.Type("editText1", "an");
            Host.Tap("btnCari");
            // "an" matches Dijon Man and Loafer Santai, not Oxford Classic.
            Assert.Equal(new[] { "Dijon Man", "Loafer Santai" }, Column("recyclerView", "crewMemberItem_Name"));

            Host.Type("editText1", "tidak ada");
            // No btnCari tap: typing alone filters again, and a query matching nothing leaves an
            // empty list on Galeri without errors.
            Assert.Empty(Column("recyclerView", "crewMemberItem_Name"));
            Assert.IsType<Galeri>(Host.Top);
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void BuyingFromTheDetailStoresTheLineAndOpensTheCart()
        {
            LogIn();
            Open("btnManShoes");
            Open("recyclerView#0");
            Assert.IsType<CrewMemberProfileActivity>(Host.Top);
            Assert.Equal("Dijon Man", Host.Text("textViewCrewMemberName"));
            Assert.Equal("13", Host.Text("textViewDilihat"));
            // A four-star rating: star 4 pink, star 5 grey.
            Assert.Equal(Resource.Drawable.star_pink, Host.Find("star4").BackgroundResource);
            Assert.Equal(Resource.Drawable.star_grey, Host.Find("star5").BackgroundResource);

            Host.Tap("buttonCrewMemberBeli");
            Host.Tap("spinnerUkuran#2");
            Host.Tap("spinnerWarna#2");
            // Size item 2 is stored as 40, colour item 2 as Hitam, and plus raises the quantity
            // from 1 to 2.
            Host.Tap("buttonPlus");
            Host.Tap("buttonYes");

            Assert.IsType<Keranjang>(Host.Top);
            Assert.Equal("2 pasang Dijon Man ditambahkan ke keranjang", Device.LastToast);
            Assert.Equal(new[] { "Dijon Man" }, Column("keranjang_recyclerView", "KeranjangItem_name"));
            var line = Stored("carts").Single();
            Assert.Equal(("demo", "Hitam", "40", "2"), ((string)line["username"], (string)line["warna"], (string)line["ukuran"], (string)line["jumlah"]));
        }

        [Fact]
        public void TheBuyDialogChecksSizeColourAndQuantity()
        {
            LogIn();
            Open("btnManShoes");
            Open("recyclerView#0");
            Host.Tap("buttonCrewMemberBeli");
            Host.Tap("buttonMin");
            // Minus at 1 is refused with a toast; the quantity stays 1.
            Assert.Equal("Jumlah sepatu minimal 1", Device.LastToast);
            Host.Tap("buttonYes");
            Assert.Equal("Silahkan pilih ukuran sepatu", Device.LastToast);
            Host.Tap("spinnerUkuran#1");
            Host.Tap("buttonYes");
            Assert.Equal("Silahkan pilih warna sepatu", Device.LastToast);
            Host.Tap("buttonPlus");
            Host.Tap("buttonNo");
            Host.Tap("buttonCrewMemberBeli");
            Host.Tap("buttonPlus");
            // The earlier plus did not carry over: reopening starts at 1, so one plus shows 2.
            Assert.Equal("2", Host.Text("textViewJumlah"));
            Host.Tap("buttonNo");

            Host.Back();
            // Back twice reaches the menu, where the sandals category is opened.
            Host.Back();
            Open("btnMenSandals");
            Open("recyclerView#0");
            Host.Tap("buttonCrewMemberBeli");
            Host.Tap("spinnerWarna#1");
            Host.Tap("buttonYes");
            Assert.Equal("Maaf untuk saat ini belum bisa pesan sandal", Device.LastToast);
            // None of the refused attempts stored a cart line.
            Assert.Empty(Stored("carts"));
        }

        [Fact]
        public void AProductFromANotificationOpensAndCanBeBought()
        {
            LogIn();
            // Opens product 202 directly, as a notification does.
            Host.Launch(new Intent(Intent.ActionMain).PutExtra("pergiKe", "produk|202"));
            Loaded();
            Assert.IsType<CrewMemberProfileActivityIdProduk>(Host.Top);
            Assert.Equal("Oxford Classic", Host.Text("CrewMemberDetailName"));

            Host.Tap("btnbeli");
            Host.Tap("spnUkuran#1");
            Host.Tap("spnWarna#2");
            Host.Tap("btnDialogBeliOk");
            Assert.IsType<Keranjang>(Host.Top);
            Assert.Equal(new[] { "Oxford Classic" }, Column("keranjang_recyclerView", "KeranjangItem_name"));
            // Item 2 of this screen's colour list is stored as Coklat.
            Assert.Equal("Coklat", (string)Stored("carts").Single()["warna"]);
        }

        [Fact]
        public void TheCartMenuOpensTheRetailOrTheBoxCart()
        {
            LogIn();
            Host.Tap("action_keranjang");
            Host.Tap("btnKeranjangSatuan");
            Assert.IsType<Keranjang>(Host.Top);
            // The retail cart starts empty after the server reset.
            Assert.Empty(Column("keranjang_recyclerView", "KeranjangItem_name"));
            Host.Back();

            Open("btnPembelianDus");
            // Each assortment shows its price after the second discount.
            Assert.Equal(new[] { "Rp1.231.200", "Rp1.026.000" }, Column("recyclerView", "pembelianDus_hargaDiskon2"));
            Open("recyclerView#0");
            Host.Tap("wwww#1");
            Host.Tap("btnTambah");
            Host.Tap("btnbeli");
            // Back to the menu, then the box cart.
            Host.Back();
            Host.Tap("action_keranjang");
            Host.Tap("btnKeranjangGrosir");
            Assert.IsType<KeranjangDus>(Host.Top);
            Assert.Equal(new[] { "Dijon Man" }, Column("keranjang_recyclerView", "KeranjangItem_name"));
            Assert.Equal(new[] { "(ASSORTMENT A)" }, Column("keranjang_recyclerView", "KeranjangAssort_name"));
        }

        // A cart the server fails to send shows no made-up line: the reconnect screen opens instead.
        [Fact]
        public void ACartThatFailsToLoadOpensTheReconnectScreen()
        {
            LogIn();
            Call("POST", "/_stub/fail?function=ambil_keranjang");
            // Both cart buttons of the menu and btnKeranjang load the same failing cart;
            // Reconnected waits for the menu, so each next tap starts there.
            foreach (var button in new[] { "btnKeranjangSatuan", "btnKeranjangGrosir" })
            {
                Host.Tap("action_keranjang");
                Host.Tap(button);
                Reconnected();
            }
            Host.Tap("btnKeranjang");
            Reconnected();
        }

        // The box screen likewise, whether the shoe list or the colours fail, or the network drops: no made-up shoe or
        // colour is offered, and nothing crashes.
        [Fact]
        public void ABoxScreenThatFailsToLoadOpensTheReconnectScreen()
        {
            LogIn();
            Call("POST", "/_stub/fail?function=ambil_nama_sepatu_assortment");
            Host.Tap("btnPembelianDus");
            Reconnected();
            // Reset clears the first failure; the colours load only after a box is opened.
            Call("POST", "/_stub/reset");
            Call("POST", "/_stub/fail?function=ambil_warna_sepatu_dus");
            Open("btnPembelianDus");
            Host.Tap("recyclerView#0");
            Reconnected();

            Open("btnPembelianDus");
            Host.Network(false);
            // With the network off the reconnect screen opens at once.
            Host.Tap("recyclerView#0");
            Assert.IsType<InternetReconnect>(Host.Top);
            Assert.Empty(Device.Errors);
        }

        // A price sent with a decimal point reads the same on a device set to Indonesian, in the list and on both product screens.
        [Fact]
        public void PricesReadTheSameOnAnIndonesianDevice()
        {
            LogIn();
            // The device culture is restored in finally, so later tests keep theirs.
            var culture = Device.Run(() => Thread.CurrentThread.CurrentCulture);
            try
            {
                Device.Run(() => Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("id-ID"));
                Open("btnManShoes");
                // Thousands separated by dots whatever the culture.
                Assert.Equal("Rp135.800", Column("recyclerView", "crewMemberItem_harga")[0]);
                Open("recyclerView#0");
                Assert.Equal("Rp135.800", Host.Text("textViewCrewMemberHarga"));
                Host.Launch(new Intent(Intent.ActionMain).PutExtra("pergiKe", "produk|202"));
                Loaded();
                Assert.Equal("Rp189.500", Host.Text("CrewMemberDetailIdProduk"));
            }
            finally
            {
                Device.Run(() => Thread.CurrentThread.CurrentCulture = culture);
            }
        }

        [Fact]
        public void PicturesAreFetchedFromTheServer()
        {
            LogIn();
            Open("btnManShoes");
            var photo = Host.Find<ImageView>("crewMemberItem_Photo");
            // Pictures load asynchronously, so this waits for the URL.
            Until(() => photo.LoadedUrl != null);
            Assert.EndsWith("/images/galeri/kecil/201 - u.jpg", photo.LoadedUrl);
            Assert.NotNull(photo.ImageBitmap);

            Open("recyclerView#0");
            var slider = Host.Find<MultiImageView>("mip_macaw");
            Until(() => slider.ImageBitmap != null);
            // The slider holds three picture URLs, each loaded.
            Assert.Equal(3, slider.Urls.Length);
            Assert.All(slider.Images, Assert.NotNull);
            Assert.NotNull(slider.ImageBitmap);
        }

        [Fact]
        public void ASerialNumberSignsUpANewMemberWhoAddsMoreAndLogsIn()
        {
            Host.Tap("buttonDaftar");
            // A lowercase serial is accepted and shown in upper case in the title.
            Host.Type("txtKupon", "rlr1003c");
            Host.Tap("btnDaftarKupon");
            Assert.IsType<Register>(Host.Top);
            Assert.Equal("SN RLR1003C (Sepatu, 25 poin)", Host.Top.Title);

            SignUp("budi", "budi123", "budi123");
            // After sign-up the new member lands on the page for adding more serials.
            Assert.IsType<DaftarInputSNTelrizo>(Host.Top);
            Host.Type("txtKupon", "RLR1004D");
            Host.Tap("btnDaftarKupon");
            Assert.Equal("SN RLR1004D berhasil ditambahkan, poin 25", Device.LastToast);
            // Both serials now belong to the new member.
            Assert.Equal(new[] { "RLR1003C", "RLR1004D" }, Owned("budi"));

            Host.Back();
            LogIn("budi", "budi123");
            // The new credentials reach the main menu.
            Assert.IsType<MenuUtama>(Host.Top);
        }

        [Fact]
        public void SignUpRefusesBadSerialNumbersAndBadForms()
        {
            Host.Tap("buttonDaftar");
            Host.Tap("btnDaftarKupon");
            Assert.Equal("Masukkan SN Anda", Device.LastToast);
            Host.Type("txtKupon", "XYZ");
            Host.Tap("btnDaftarKupon");
            // An unknown serial stays on the serial page.
            Assert.Equal("SN XYZ tidak terdaftar", Device.LastToast);
            Assert.IsType<DaftarInputSN>(Host.Top);

            Host.Type("txtKupon", "RLR1001A");
            Host.Tap("btnDaftarKupon");
            // The form checks, in order: empty fields, mismatched confirmation, a taken name, a
            // password under 6 characters ("bud" has 3).
            Host.Tap("regButtonDaftar");
            Assert.Equal("Username dan password harus diisi", Device.LastToast);
            SignUp("budi", "budi123", "budi124");
            Assert.Equal("Konfirmasi password tidak sama", Device.LastToast);
            SignUp("demo", "demo123", "demo123");
            Assert.Equal("Username demo sudah dipakai", Device.LastToast);
            SignUp("budi", "bud", "bud");
            Assert.Equal("Password minimal 6 karakter", Device.LastToast);
            Assert.IsType<Register>(Host.Top);
            // A refused form leaves the serial unowned.
            Assert.Empty(Owned("budi"));

            Host.Back();
            Host.Network(false);
            Host.Tap("btnDaftarKupon");
            Assert.IsType<InternetReconnect>(Host.Top);
            // With the network off the serial check opens the reconnect screen and never reaches
            // Register.
            Assert.DoesNotContain(Device.Stack, a => a is Register);
        }

        [Fact]
        public void TheSnHokkiPageAddsASerialNumberOnceToTheMember()
        {
            LogIn();
            Host.Tap("left_drawer#2");
            Host.Tap("btnInputSN");
            Host.Type("txtKupon", "rlr1007g");
            // Entered in lowercase, stored in upper case.
            Host.Tap("btnDaftarKupon");
            Assert.Equal("SN RLR1007G berhasil ditambahkan, poin 50", Device.LastToast);
            Assert.Equal(new[] { "RLR1007G" }, Owned("demo"));

            Host.Tap("btnDaftarKupon");
            // The same serial a second time is refused, and an empty field only toasts; ownership
            // stays unchanged.
            Assert.Equal("SN RLR1007G sudah digunakan", Device.LastToast);
            Host.Type("txtKupon", "");
            Host.Tap("btnDaftarKupon");
            Assert.Equal("Masukkan SN Anda", Device.LastToast);
            Assert.Equal(new[] { "RLR1007G" }, Owned("demo"));

            // An empty value after the bar still opens the SN Hokki page.
            Host.Launch(new Intent(Intent.ActionMain).PutExtra("pergiKe", "snhokki|"));
            Assert.Equal("SN Hokki", Host.Text("txtJudulHalaman"));
        }

        // The reconnect screen took over from the screen that failed to load (and then went back to the menu).
        void Reconnected()
        {
            Assert.Equal("Koneksi server terputus, menghubungkan ke server...", Device.LastHud);
            // The screens that load cart and box data.
            Assert.DoesNotContain(Device.Stack, a => a is Keranjang || a is KeranjangDus || a is SlidingPaneLayoutActivity || a is Pembelian_dus);
            Assert.Empty(Device.Errors);
            // The reconnect screen returns to the menu after a while, so this waits for it.
            Until(() => Host.Top is MenuUtama);
        }

        // Taps, and waits until the screen has loaded.
        void Open(string target)
        {
            Host.Tap(target);
            Loaded();
        }

        // The app shows a HUD or a progress dialog while a screen fetches its data.
        void Loaded() => Until(() => !Device.HudShowing && !Device.Dialogs.Any(d => d is ProgressDialog));

        // On a busy machine fetches can outlast the host's idle wait (which counts an async method or an image fetch as
        // busy for 3 s after it starts): waits until the condition holds.
        void Until(Func<bool> done)
        {
            // Polls the condition through Device.Run every 50 ms until it holds or Host.Limit has
            // passed; a timeout does not fail here, the assertions that follow report it.
            var until = DateTime.UtcNow + RalriRa.Example.Host.Limit;
            while (DateTime.UtcNow < until && !Device.Run(done)) Thread.Sleep(50);
            // Host.Idle is called even after a timeout.
            Host.Idle();
        }

        void SignUp(string user, string password, string again)
        {
            // The third field is the password confirmation.
            Host.Type("regUsername", user);
            Host.Type("regPassword", password);
            Host.Type("regKonfirmasiPassword", again);
            Host.Tap("regButtonDaftar");
        }

        /// <summary>
        /// The serials of the sn table owned by one user, in stored order.
        /// </summary>
        static string[] Owned(string user) =>
            Stored("sn").Where(s => (string)s["owner"] == user).Select(s => (string)s["sn"]).ToArray();
    }
}
