/*
 * Checks buying shoes by the box and sending a photo of a bank transfer as proof of payment, for
 * retail and box orders. Each test instance gets its own temporary directory, which Image fills
 * with files of chosen sizes and which Dispose deletes after the base class's cleanup. Host.Answer
 * hands a file to the picker or camera request the last tap opened. The tests then read the
 * screen's texts and buttons and the server's stored orders and carts_dus rows. Price comments
 * trace how each shown amount is derived.
 */
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RalriRa.Tests
{
    // Buying by the box (issue 4) and confirming a payment with a photo of the transfer, retail and box (issue 5, jobs 2-3).
    public class PurchaseTests : AppTest, IDisposable
    {
        /// <summary>
        /// The text both confirm screens show once a proof has been accepted, or when the order
        /// already has one.
        /// </summary>
        const string Waiting = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
        /// <summary>
        /// A GUID in the name gives each test instance its own folder, so files of parallel tests
        /// never collide.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "purchase-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Explicit implementation: it first calls the inherited Dispose, then deletes the folder
        /// with all the images the test wrote.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
            Directory.Delete(dir, true);
        }

        // A 1x1 PNG header padded with zeros to the given size.
        string Image(string name, int size)
        {
            // The size must be at least the header's 26 bytes, otherwise CopyTo throws; the tests
            // use 100 bytes and more.
            var bytes = new byte[size];
            new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 1, 0, 0, 0, 1, 8, 6 }.CopyTo(bytes, 0);
            var path = Path.Combine(dir, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        void OpenHistory()
        {
            LogIn();
            Host.Tap("left_drawer#4");
            Host.Tap("btnTransaksi");
        }

        /// <summary>
        /// Single fails if the code is missing or stored twice.
        /// </summary>
        static JToken Order(string kodea) => Stored("orders").Single(o => (string)o["kodea"] == kodea);

        /// <summary>
        /// The view is found on the test thread, but its Enabled flag is read on the device's
        /// thread.
        /// </summary>
        bool Enabled(string id) { var view = Host.Find(id); return Device.Run(() => view.Enabled); }

        [Fact]
        public void TheBoxPageShowsTheChosenShoesAssortmentsAndPrices()
        {
            LogIn();
            Host.Tap("btnPembelianDus");
            Assert.IsType<Pembelian_dus>(Host.Top);
            Assert.EndsWith("/210-u.jpg", Host.Find<ImageView>("fotoProduk").LoadedUrl);
            Assert.Equal("ASSORTMENT A", Host.Text("pembelianDus_nama"));
            Assert.Equal("Ukuran : 39, 40, 41, 42, 43", Host.Text("pembelianDus_ukuran"));
            Assert.Equal("Jumlah : 2, 2, 3, 3, 2", Host.Text("pembelianDus_jumlah"));
            Assert.Equal("Pilihan warna : Hitam, Coklat, Navy", Host.Text("pembelianDus_warna"));
            Assert.Equal("Rp1.440.000", Host.Text("pembelianDus_hargaTotal"));   // 12 pairs x 120.000
            Assert.Equal("Rp1.296.000", Host.Text("pembelianDus_hargaDiskon1")); // less 10%
            Assert.Equal("Rp1.231.200", Host.Text("pembelianDus_hargaBayar"));   // less 5% more
            Assert.Contains("ASSORTMENT B", Screen);

            // The second shoe has no box discount, so the discount field is empty and the price to
            // pay equals the total.
            Host.Tap("spnPilihSepatu#1");
            Assert.EndsWith("/215-u.jpg", Host.Find<ImageView>("fotoProduk").LoadedUrl);
            Assert.Equal("Ukuran : 38, 39, 40, 41, 42, 43", Host.Text("pembelianDus_ukuran"));
            Assert.Equal("Pilihan warna : Putih, Merah", Host.Text("pembelianDus_warna"));
            Assert.Equal("", Host.Text("pembelianDus_hargaDiskon1"));
            Assert.Equal("Rp1.140.000", Host.Text("pembelianDus_hargaBayar"));   // 12 pairs x 95.000, no discount
            // The assortment list follows the chosen shoe; the second shoe has no "ASSORTMENT B".
            Assert.DoesNotContain("ASSORTMENT B", Screen);
        }

        [Fact]
        public void BuyingBoxesPutsThemInTheBoxCart()
        {
            LogIn();
            Host.Tap("btnPembelianDus");
            Host.Tap("recyclerView#0");
            Assert.Equal("ASSORTMENT A", Host.Text("txtAssortment"));
            // Picks the third colour, which the cart shows as "Coklat"; the two taps on btnTambah
            // raise the count from 1 to 3.
            Host.Tap("wwww#2");
            Host.Tap("btnTambah");
            Host.Tap("btnTambah");
            Assert.Equal("3", Host.Text("txtJumlah"));
            Host.Tap("btnbeli");

            Assert.IsType<KeranjangDus>(Host.Top);
            Assert.Equal("(ASSORTMENT A)", Host.Text("KeranjangAssort_name"));
            Assert.Equal("Warna : Coklat", Host.Text("KeranjangItem_warna"));
            Assert.Equal("3", Host.Text("KeranjangItem_jumlah"));
            var line = Stored("carts_dus").Single();
            // The stored cart row holds the member, the shoe, the assortment's position, the
            // colour and the count, all as strings.
            Assert.Equal(new[] { "demo", "1", "1", "Coklat", "3" },
                new[] { "username", "id_sepatu", "urutan", "warna", "jumlah" }.Select(f => (string)line[f]));
        }

        [Fact]
        public void TheBoxDialogAsksForACountAndAColourAndShowsTheServersRefusal()
        {
            LogIn();
            Host.Tap("btnPembelianDus");
            Host.Tap("recyclerView#0");
            Host.Tap("btnbeli");
            // The dialog stays open after each refusal, and each missing choice has its own toast.
            Assert.Equal("Silahkan pilih jumlah dus yang akan anda beli", Device.LastToast);
            Host.Tap("btnKurang");
            Assert.Equal("Jumlah dus minimal 1", Device.LastToast);
            Host.Tap("btnTambah");
            Host.Tap("btnTambah");
            Host.Tap("btnbeli");
            Assert.Equal("Silahkan pilih warna sepatu yang akan anda beli", Device.LastToast);

            Host.Tap("btnbatal");
            Host.Tap("recyclerView#1");
            Host.Tap("btnTambah");
            Assert.Equal("2", Host.Text("txtJumlah")); // the count starts at 1 in each dialog
            Host.Tap("btnbatal");

            // A shoe with no colours yet offers only an empty choice, which the server refuses.
            Host.Tap("spnPilihSepatu#3");
            Assert.Equal("Pilihan warna : ", Host.Text("pembelianDus_warna"));
            Host.Tap("recyclerView#0");
            Host.Tap("wwww#1");
            Host.Tap("btnTambah");
            Host.Tap("btnbeli");
            // After the refusal the dialog closes, the box page stays and no cart row is stored.
            Assert.Equal("Warna tidak tersedia untuk sepatu ini", Device.LastToast);
            Assert.IsType<Pembelian_dus>(Host.Top);
            Assert.Equal(0, Device.Run(() => Device.Dialogs.Count));
            Assert.Empty(Stored("carts_dus"));
        }

        [Fact]
        public void AProofFromTheGalleryConfirmsARetailPayment()
        {
            OpenHistory();
            Host.Tap("recyclerView_Histori#0");
            Assert.IsType<KonfirmasiPembelian_CrewMemberProfileActivity>(Host.Top);
            Assert.Equal("Nota : PB1001", Host.Text("konfirmasiPembelian_nota"));
            Assert.Equal("Ongkos Kirim (3 Pasang)", Host.Text("konfirmasiPembelian_jumlahsepatu"));
            // Traced: 365.800 + 30.000 - 10.000 = 385.800.
            Assert.Equal("Rp385.800", Host.Text("konfirmasiPembelian_totalharga0")); // 365.800 + 30.000 - 10.000 voucher
            Assert.Contains("Bella Flat", Screen);

            Host.Tap("btnBrowse");
            var proof = Image("bukti.png", 100);
            // The file is handed back as the gallery's result.
            Host.Answer(proof);
            Assert.Equal(File.ReadAllBytes(proof), File.ReadAllBytes(Host.Text("tvAlamatFoto2"))); // the gallery's content uri, read into a file
            Host.Tap("btnUpload2");

            Assert.Equal(Waiting, Host.Text("teks_hak_akses2"));
            // A sent proof disables the upload button, and the server's order moves to "Sedang
            // diproses" with a stored file name.
            Assert.False(Enabled("btnUpload2"));
            Assert.Contains("berhasil diupload", Device.LastToast);
            Assert.Equal("Sedang diproses", (string)Order("PB1001")["statusPembayaran"]);
            Assert.NotEqual("", (string)Order("PB1001")["bukti"]);

            Host.Back();
            // After the upload, the status tab of the history lists the order.
            Host.Tap("btnHistoriStatus");
            Assert.Equal("Nota : PB1001", Host.Text("riwayat_nomor_nota"));
        }

        [Fact]
        public void APhotoFromTheCameraConfirmsABoxPaymentLessTheDiscountFromThreeBoxes()
        {
            OpenHistory();
            Host.Tap("btnHistoriKategoriDus");
            Host.Tap("recyclerView_Histori#0");
            Assert.IsType<KonfirmasiPembelian_CrewMemberProfileActivity_dus>(Host.Top);
            Assert.Equal("Nota : PD2001", Host.Text("KonfirmasiPembelian_no_nota"));
            Assert.Equal("Jumlah dus : 2", Host.Text("konfirmasiLine_jumlah"));
            Assert.Equal("Ongkos Kirim (3 Dus)", Host.Text("KonfirmasiPembelian_ongkir_sepatu"));
            // Traced: 3% of 3.732.000 is 111.960; 3.732.000 - 111.960 + 75.000 = 3.695.040.
            Assert.Equal("Rp3.732.000", Host.Text("KonfirmasiPembelian_total_hargaawal"));
            Assert.Equal("Rp111.960", Host.Text("KonfirmasiPembelian_text_discount"));        // 3%
            Assert.Equal("Rp3.695.040", Host.Text("KonfirmasiPembelian_total_pembayaran1"));  // + 75.000 shipping

            // A picture from the gallery (a content uri) is checked for its size.
            Host.Tap("KonfirmasiPembelian_btnBrowse");
            // 1.200.001 bytes is refused by the gallery path, while the 100-byte files in these
            // tests are accepted.
            Host.Answer(Image("besar.png", 1200001));
            Assert.Equal("Foto yang anda pilih lebih dari 1Mb.", Device.LastToast);
            Host.Tap("KonfirmasiPembelian_btnAmbilFoto");
            // A camera result is not size-checked on the device; the stored proof name ends in
            // ".jpg".
            Host.Answer(Image("foto.jpg", 100));
            Host.Tap("TampilanSpecial_btn_upload");

            Assert.Equal(Waiting, Host.Text("KonfirmasiPembelian_upload_teks"));
            Assert.False(Enabled("TampilanSpecial_btn_upload"));
            Assert.Equal("Sedang diproses", (string)Order("PD2001")["statusPembayaran"]);
            Assert.EndsWith(".jpg", (string)Order("PD2001")["bukti"]);
        }

        [Fact]
        public void AProofIsRefusedWithoutAFileOverTheSizeLimitsOrOfAnotherType()
        {
            OpenHistory();
            Host.Tap("recyclerView_Histori#0");
            // Uploading with nothing chosen gives a toast and sends nothing.
            Host.Tap("btnUpload2");
            Assert.Equal("Silahkan pilih foto bukti transfer terlebih dahulu!", Device.LastToast);

            Host.Tap("btnBrowse");
            Host.Answer(Image("besar.png", 1200001));
            Assert.Equal("Foto yang anda pilih lebih dari 1Mb.", Device.LastToast);
            // A refused picture leaves the path field empty.
            Assert.Equal("", Host.Text("tvAlamatFoto2"));

            Host.Tap("btnBrowse");
            Host.Answer(Image("bukti.gif", 100));
            Host.Tap("btnUpload2");
            // A GIF passes the picker, but the upload puts the extension refusal in the path field
            // and leaves the button enabled.
            Assert.Contains("Ekstensi file hanya boleh JPG, JPEG, PNG", Host.Text("tvAlamatFoto2"));
            Assert.True(Enabled("btnUpload2"));

            // A camera photo is not checked on the device: the server's 2 MB limit applies.
            Host.Tap("btnAmbilFoto");
            // 2.200.000 bytes is over the 2 MB limit; the server's refusal also lands in the path
            // field, and the order stays unpaid.
            Host.Answer(Image("kamera.jpg", 2200000));
            Host.Tap("btnUpload2");
            Assert.Contains("kurang dari sama dengan 2Mb", Host.Text("tvAlamatFoto2"));
            Assert.True(Enabled("btnUpload2"));
            Assert.Equal("Belum Dibayar", (string)Order("PB1001")["statusPembayaran"]);
        }

        // An upload the server answers with an error page is not shown as sent, retail and box.
        [Fact]
        public void AFailedUploadIsNotShownAsSentAndTheButtonsStayOn()
        {
            // Makes the stub server fail every post_image.php request, for both the retail and the
            // box screen in this test.
            Call("POST", "/_stub/fail?function=post_image.php");
            OpenHistory();
            Host.Tap("recyclerView_Histori#0");
            Host.Tap("btnAmbilFoto");
            Host.Answer(Image("foto.jpg", 100));
            Host.Tap("btnUpload2");
            Assert.NotEqual(Waiting, Host.Text("teks_hak_akses2"));
            Assert.True(Enabled("btnUpload2"));
            // The toast asks for a retry, the waiting text is not shown and the button stays on.
            Assert.Equal("Koneksi terputus saat upload, silahkan coba lagi", Device.LastToast);
            Host.Back();

            Host.Tap("btnHistoriKategoriDus");
            Host.Tap("recyclerView_Histori#0");
            Host.Tap("KonfirmasiPembelian_btnAmbilFoto");
            Host.Answer(Image("foto2.jpg", 100));
            Host.Tap("TampilanSpecial_btn_upload");
            Assert.NotEqual(Waiting, Host.Text("KonfirmasiPembelian_upload_teks"));
            Assert.True(Enabled("TampilanSpecial_btn_upload"));
            Assert.Equal("Belum Dibayar", (string)Order("PD2001")["statusPembayaran"]);
        }

        [Fact]
        public void AnOrderBeingCheckedOrPaidShowsItsProofAndTakesNoOther()
        {
            OpenHistory();
            foreach (var (row, bukti) in new[] { (1, "pb1002.jpg"), (2, "pb1003.jpg") }) // Sedang diproses, Lunas
            {
                Host.Tap("recyclerView_Histori#" + row);
                Assert.Equal(Waiting, Host.Text("teks_hak_akses2"));
                Assert.EndsWith("/member/bukti/" + bukti, Host.Find<ImageView>("imgview3").LoadedUrl);
                // On an order being checked or already paid, all three buttons are disabled.
                Assert.False(Enabled("btnBrowse") || Enabled("btnAmbilFoto") || Enabled("btnUpload2"));
                Host.Back();
            }

            Host.Tap("btnHistoriKategoriDus");
            Host.Tap("recyclerView_Histori#3");
            // Row 3 of the box list is PD2004, paid for two boxes, which is below the discount's
            // threshold.
            Assert.Equal("Nota : PD2004", Host.Text("KonfirmasiPembelian_no_nota")); // Lunas, 2 boxes: no discount
            Assert.Equal(Waiting, Host.Text("KonfirmasiPembelian_upload_teks"));
            Assert.False(Enabled("KonfirmasiPembelian_btnBrowse") || Enabled("KonfirmasiPembelian_btnAmbilFoto") || Enabled("TampilanSpecial_btn_upload"));
            // Without a discount, the discount row is hidden altogether.
            Assert.Equal(ViewStates.Gone, Host.Find("KonfirmasiPembelian_layout_discount").Visibility);
            Assert.Equal("Rp2.632.000", Host.Text("KonfirmasiPembelian_total_pembayaran1")); // 2.592.000 + 60.000 - 20.000
        }
    }
}
