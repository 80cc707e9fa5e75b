/*
 * Checks the purchase history and the screens a row opens: payment confirmation, order status and
 * transactions, for retail and box orders. It also covers confirming receipt, filing complaints
 * with or without a photo, and the transaction notice. OpenHistory and OpenOrder navigate; Notas
 * and RowText read the history list on the device's thread, and Texts walks a row's views. The
 * server's orders carry a keterangan field that the tests read: "1" for an open transaction, "3"
 * after receipt is confirmed, and "4" after a complaint. Colour and Shown compare a view's
 * background and visibility with the expected status colours.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;
using Res = Android.Content.Res.Resources;

namespace RalriRa.Tests
{
    // Purchase history, order status, transactions, receipt, complaints and the transaction notice
    // (issue 5 job 1, issue 6).
    public class StatusTests : AppTest
    {
        /// <summary>
        /// ARGB values of the three status colours; Color.Rgb sets alpha to 255, so they compare
        /// equal to opaque backgrounds.
        /// </summary>
        static readonly int Blue = Color.Rgb(52, 152, 219).ToArgb(), Green = Color.Rgb(0, 170, 56).ToArgb(), Purple = Color.Rgb(102, 0, 102).ToArgb();

        void OpenHistory()
        {
            LogIn();
            Host.Tap("left_drawer#4");
            Host.Tap("btnTransaksi");
        }

        // Opens a row of a history page ("Konfirmasi", "Status", "Transaksi") of a kind ("Retail", "Dus").
        void OpenOrder(string page, string kind, int row)
        {
            // The kind is chosen before the page, and the button ids are built by joining names,
            // e.g. "btnHistoriKategoriDus" then "btnHistoriTransaksi".
            OpenHistory();
            Host.Tap("btnHistoriKategori" + kind);
            Host.Tap("btnHistori" + page);
            Host.Tap("recyclerView_Histori#" + row);
        }

        // The order numbers the history's rows show, top to bottom.
        string[] Notas()
        {
            var list = Host.Find<ViewGroup>("recyclerView_Histori");
            // Each row's text that starts with "Nota : " loses its 7-character prefix, e.g. "Nota
            // : PB1001" gives "PB1001"; First throws if a row has no such text.
            return Device.Run(() => Enumerable.Range(0, list.ChildCount)
                .Select(i => Texts(list.GetChildAt(i)).First(t => t.StartsWith("Nota : ")).Substring(7)).ToArray());
        }

        string RowText(int row, string id)
        {
            var list = Host.Find<ViewGroup>("recyclerView_Histori");
            // Res.IdValue turns the id name into the resource id the row's view is found by.
            return Device.Run(() => list.GetChildAt(row).FindViewById<TextView>(Res.IdValue(id)).Text);
        }

        static IEnumerable<string> Texts(View v)
        {
            // Null text becomes "" so callers can use StartsWith; a view's own text comes before
            // its children's, depth first.
            if (v is TextView t) yield return t.Text ?? "";
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (var s in Texts(g.GetChildAt(i))) yield return s;
        }

        /// <summary>
        /// Null when the view has no background colour.
        /// </summary>
        int? Colour(string id) => Host.Find(id).BackgroundColor?.ToArgb();
        bool Shown(string id) => Host.Find(id).Visibility == ViewStates.Visible;
        static JObject Order(string kodea) => (JObject)Stored("orders").First(o => (string)o["kodea"] == kodea);

        // A photo file of about this many bytes (a PNG header, then padding).
        static string Photo(int bytes)
        {
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "StatusTests", Guid.NewGuid().ToString("N") + ".png");
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            // Math.Max stops a negative pad when fewer bytes than the PNG's length are asked for;
            // the file is then the bare PNG.
            File.WriteAllBytes(path, png.Concat(new byte[Math.Max(0, bytes - png.Length)]).ToArray());
            return path;
        }

        [Fact]
        public void HistoryListsTheMembersOrdersByStageAndKindAndARowOpensIt()
        {
            OpenHistory();
            Assert.IsType<Histori_pembelian_main>(Host.Top);
            // The confirm page of retail orders is shown first.
            Assert.Equal(new[] { "PB1001", "PB1002", "PB1003" }, Notas());
            Host.Tap("recyclerView_Histori#0");
            Assert.IsType<KonfirmasiPembelian_CrewMemberProfileActivity>(Host.Top);
            Host.Back();

            Host.Tap("btnHistoriStatus");
            Assert.Equal(new[] { "PB1002", "PB1003" }, Notas());
            Host.Tap("btnHistoriTransaksi");
            Assert.Equal(new[] { "PB1004", "PB1005", "PB1006", "PB1007", "PB1008" }, Notas());
            // Switching to boxes keeps the Transaksi page, and the next tap moves to the confirm
            // page.
            Host.Tap("btnHistoriKategoriDus");
            Assert.Equal(new[] { "PD2005", "PD2006", "PD2007", "PD2008" }, Notas());
            Host.Tap("btnHistoriKonfirmasi");
            Assert.Equal(new[] { "PD2001", "PD2002", "PD2003", "PD2004" }, Notas());
            Host.Tap("recyclerView_Histori#1");
            Assert.IsType<KonfirmasiPembelian_CrewMemberProfileActivity_dus>(Host.Top);
        }

        [Fact]
        public void HistorySortsOldestFirstAndSearchesByNumberOrItem()
        {
            OpenHistory();
            Host.Tap("btnHistoriTransaksi");
            // Spinner choice 1 sorts oldest first, reversing the default order.
            Host.Tap("spnHistori_Urutan#1");
            Assert.Equal(new[] { "PB1008", "PB1007", "PB1006", "PB1005", "PB1004" }, Notas());

            // The search ignores case ("pb1005" finds PB1005) and also matches item names ("Bella"
            // finds PB1006).
            Host.Type("txtHistori_Cari", "pb1005");
            Host.Tap("btnHistori_Cari");
            Assert.Equal(new[] { "PB1005" }, Notas());
            Host.Type("txtHistori_Cari", "Bella");
            Host.Tap("btnHistori_Cari");
            Assert.Equal(new[] { "PB1006" }, Notas());
            Host.Tap("recyclerView_Histori#0");
            Assert.Equal("Nota : PB1006", Host.Text("nomornota"));
            Host.Back();

            Host.Type("txtHistori_Cari", "tidak ada");
            Host.Tap("btnHistori_Cari");
            Assert.Empty(Notas());
        }

        [Fact]
        public void WithTheNetworkOffTheHistoryShowsTheLoadersFailedRow()
        {
            LogIn();
            Host.Tap("left_drawer#4");
            // The network goes off after the transaction menu opens but before the history loads,
            // so its loader's request fails.
            Host.Network(false);
            Host.Tap("btnTransaksi");
            Host.Tap("btnHistoriTransaksi");
            // The failed load shows a single row numbered "Gagal" instead of an error.
            Assert.Equal(new[] { "Gagal" }, Notas());
            Assert.Equal("Barang gagal dikirim", RowText(0, "riwayat_status_pesanan"));
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void OrderStatusShowsTheOrderItsLinesTotalsAndProof()
        {
            OpenOrder("Status", "Retail", 0);
            Assert.IsType<StatusPembelian_CrewMemberProfileActivity>(Host.Top);
            Assert.Equal("Nota : PB1002", Host.Text("StatusPembelian_no_nota"));
            Assert.Equal("Oxford Classic", Host.Text("notaItem_namaSepatu"));
            Assert.Equal("Rp204.500", Host.Text("StatusPembelian_total_pembayaran"));
            Assert.EndsWith("/member/bukti/pb1002.jpg", Host.Find<ImageView>("display_image").LoadedUrl);
            // An order still being checked has the blue background.
            Assert.Equal(Blue, Colour("StatusPembelian_list_notabg"));
        }

        [Fact]
        public void OrderStatusTurnsGreenOnceCheckedAndGivesTheBoxDiscountFromThreeBoxes()
        {
            OpenOrder("Status", "Retail", 1);
            Assert.Equal("Nota : PB1003", Host.Text("StatusPembelian_no_nota"));
            // Once checked, the same status background turns green.
            Assert.Equal(Green, Colour("StatusPembelian_list_notabg"));
            Host.Back();

            Host.Tap("btnHistoriKategoriDus");
            Host.Tap("recyclerView_Histori#0");
            Assert.Equal("Nota : PD2003", Host.Text("StatusPembelian_nomornota"));
            // Three boxes get the discount, so its row is shown; PD2004 below has two boxes and no
            // such row.
            Assert.True(Shown("TransaksiPembelianDiscount_layout_hargaAwal"));
            Assert.Equal("Rp102.600", Host.Text("TransaksiPembelianDiscount_discount"));
            Assert.Equal("Rp3.407.400", Host.Text("TransaksiPembelian_total_pembayaran1"));
            Host.Back();

            Host.Tap("recyclerView_Histori#1");
            Assert.Equal("Nota : PD2004", Host.Text("StatusPembelian_nomornota"));
            Assert.False(Shown("TransaksiPembelianDiscount_layout_hargaAwal"));
            Assert.Equal("Rp2.632.000", Host.Text("TransaksiPembelian_total_pembayaran1"));
        }

        [Fact]
        public void TransactionShowsCourierReceiptNumberStateAndConfirmButton()
        {
            OpenOrder("Transaksi", "Retail", 0);
            Assert.IsType<TransaksiPembelian_CrewMemberProfileActivity>(Host.Top);
            Assert.Equal("Nota : PB1004", Host.Text("nomornota"));
            Assert.Equal("JNE", Host.Text("kurir"));
            Assert.Equal("JNE4100123456", Host.Text("TransaksiPembelian_nomor_resi"));
            Assert.Equal("Amara Heels", Host.Text("notaItem_namaSepatu"));
            Assert.Equal("Rp300.000", Host.Text("TransaksiPembelian_total1"));
            Assert.StartsWith("Semua pesanan anda sedang dalam pengiriman", Host.Text("TransaksiPembelian_Status"));
            Assert.Equal(Blue, Colour("tempat_status_nota"));
            // A fully shipped order offers the receipt confirmation button.
            Assert.True(Shown("btnKonfirmasiPesanan"));
        }

        [Fact]
        public void EachTransactionStateHasItsTextColourAndConfirmButtonOnlyWhenShipped()
        {
            OpenHistory();
            Host.Tap("btnHistoriTransaksi");
            // Rows 1 to 4 of the retail transaction list each hold one state; only the partly
            // shipped order keeps the confirm button.
            var states = new[]
            {
                (row: 1, text: "Sebagian pesanan", colour: Blue, button: true),
                (row: 2, text: "Pesanan telah anda terima", colour: Green, button: false),
                (row: 3, text: "Semua pesanan anda gagal dikirim", colour: Blue, button: false),
                (row: 4, text: "Anda melakukan komplain", colour: Purple, button: false),
            };
            foreach (var s in states)
            {
                Host.Tap("recyclerView_Histori#" + s.row);
                Assert.StartsWith(s.text, Host.Text("TransaksiPembelian_Status"));
                Assert.Equal(s.colour, Colour("tempat_status_nota"));
                Assert.Equal(s.button, Shown("layout_btnKonfirmasiPesanan"));
                Host.Back();
            }
            Host.Tap("recyclerView_Histori#4");
            // The complaint row shows the photo sent with its complaint.
            Assert.EndsWith("/pesan_transaksi/komplain_pb1008.jpg", Host.Find<ImageView>("FotoPendukung").LoadedUrl);
            Host.Back();

            Host.Tap("btnHistoriKategoriDus");
            Host.Tap("recyclerView_Histori#0");
            Assert.Equal("Nota : PD2005", Host.Text("TransaksiPembelian_userProfile_nota"));
            // The box transaction shows its discount and the total after it.
            Assert.Equal("Rp70.200", Host.Text("textView6"));
            Assert.Equal("Rp2.359.800", Host.Text("total_pembayaran1"));
            Assert.True(Shown("btn_konfirmasiPesanan"));
            Host.Back();
            Host.Tap("recyclerView_Histori#2");
            Assert.StartsWith("Anda melakukan komplain", Host.Text("TransaksiPembelian_Status"));
            Assert.Equal(Purple, Colour("tempat_status_nota"));
            Assert.False(Shown("layout_btnKonfirmasiPesanan"));
        }

        [Fact]
        public void ConfirmingReceiptIsRecordedAndTheHistoryShowsIt()
        {
            OpenOrder("Transaksi", "Retail", 0);
            Host.Tap("btnKonfirmasiPesanan");
            // Confirming receipt returns to the history, sets keterangan to "3" and changes the
            // row's status text.
            Host.Tap("buttonSetujuKomplain");
            Assert.Equal("Terima kasih, pesanan nota PB1004 telah dikonfirmasi diterima", Device.LastToast);
            Assert.IsType<Histori_pembelian_main>(Host.Top);
            Assert.Equal("3", (string)Order("PB1004")["keterangan"]);
            Assert.Equal("Barang telah anda terima", RowText(0, "riwayat_status_pesanan"));

            Host.Tap("btnHistoriKategoriDus");
            Host.Tap("recyclerView_Histori#0");
            Host.Tap("btn_konfirmasiPesanan");
            Host.Tap("buttonSetujuKomplain");
            Assert.Equal("Terima kasih, pesanan nota PD2005 telah dikonfirmasi diterima", Device.LastToast);
            Assert.Equal("3", (string)Order("PD2005")["keterangan"]);
            Assert.Equal("Barang telah anda terima", RowText(0, "riwayat_status_pesanan"));
        }

        [Fact]
        public void AComplaintWithoutPhotoIsStoredWithItsQuestionMarksAndSlashes()
        {
            OpenOrder("Transaksi", "Retail", 1);
            Host.Tap("btnKonfirmasiPesanan");
            // Answering no ticks the complaint box and fills in a default subject.
            Host.Tap("rdoTidak");
            Assert.True(Host.Find<CheckBox>("cbxAjukanKomplain").Checked);
            Assert.Equal("Pesanan tidak sesuai", Host.Text("txtSubjekKomplain"));
            // The question mark and slash must reach the server unchanged.
            Host.Type("txtIsiKomplain", "Kenapa ukurannya salah? Ukuran 40/41");
            Host.Tap("buttonSetujuKomplain");

            Assert.StartsWith("Komplain nota PB1005 telah kami terima", Device.LastToast);
            var komplain = Assert.Single(Stored("komplain"));
            Assert.Equal("Pesanan tidak sesuai", (string)komplain["subjek"]);
            Assert.Equal("Kenapa ukurannya salah? Ukuran 40/41", (string)komplain["isi"]);
            // Without a photo the complaint's lampiran stays null, while the order's keterangan
            // becomes "4".
            Assert.Null((string)komplain["lampiran"]);
            Assert.Equal("4", (string)Order("PB1005")["keterangan"]);
            Assert.Equal("Anda mengajukan komplain", RowText(1, "riwayat_status_pesanan"));
        }

        [Fact]
        public void ABoxComplaintKeepsSlashesAndQuestionMarks()
        {
            OpenOrder("Transaksi", "Dus", 1);
            Host.Tap("btn_konfirmasiPesanan");
            Host.Tap("cbxAjukanKomplain");
            Host.Type("txtSubjek", "Ukuran 40/41 tertukar?");
            Host.Type("txtKomplain", "Isi dus #2 salah");
            Host.Tap("buttonSetujuKomplain");

            Assert.StartsWith("Komplain nota PD2006 telah kami terima", Device.LastToast);
            var komplain = Assert.Single(Stored("komplain"));
            Assert.Equal("dus", (string)komplain["kind"]);
            Assert.Equal("Ukuran 40/41 tertukar?", (string)komplain["subjek"]);
            Assert.Equal("Isi dus #2 salah", (string)komplain["isi"]);
            Assert.Equal("4", (string)Order("PD2006")["keterangan"]);
        }

        [Fact]
        public void TheComplaintFormRefusesEmptyFieldsAndAPhotoOverTheLimit()
        {
            OpenOrder("Transaksi", "Retail", 0);
            Host.Tap("btnKonfirmasiPesanan");
            Host.Tap("cbxAjukanKomplain");
            // The subject is checked before the detail, each with its own toast.
            Host.Tap("buttonSetujuKomplain");
            Assert.Equal("Silahkan isi subjek komplain anda.", Device.LastToast);
            Host.Type("txtSubjekKomplain", "Warna beda");
            Host.Tap("buttonSetujuKomplain");
            Assert.Equal("Silahkan isi detil komplain anda.", Device.LastToast);

            Host.Type("txtIsiKomplain", "Merah jadi oranye");
            Host.Tap("btnBrowse");
            // A 1.300.000-byte photo is refused and the label keeps its placeholder.
            Host.Answer(Photo(1300000));
            Assert.Equal("Foto yang anda pilih lebih dari 1Mb.", Device.LastToast);
            Assert.Equal("tidak ada gambar yang dipilih", Host.Text("lblAlamatFotoPendukung"));

            // A refused form stores no complaint and leaves the order at "1".
            Assert.Empty(Stored("komplain"));
            Assert.Equal("1", (string)Order("PB1004")["keterangan"]);
        }

        [Fact]
        public void AComplaintWithAPhotoFromTheGalleryIsUploaded()
        {
            OpenOrder("Transaksi", "Retail", 0);
            Host.Tap("btnKonfirmasiPesanan");
            Host.Tap("cbxAjukanKomplain");
            Host.Type("txtSubjekKomplain", "Warna beda");
            Host.Type("txtIsiKomplain", "Merah jadi oranye");
            Host.Tap("btnBrowse");
            var photo = Photo(2000);
            Host.Answer(photo);
            // The gallery's content uri is read into a file whose bytes match the chosen photo.
            Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Host.Text("lblAlamatFotoPendukung"))); // the gallery's content uri, read into a file
            Host.Tap("buttonSetujuKomplain");

            Assert.StartsWith("Komplain nota PB1004 telah kami terima", Device.LastToast);
            var komplain = Assert.Single(Stored("komplain"));
            Assert.Equal("Warna beda", (string)komplain["subjek"]);
            Assert.NotNull((string)komplain["lampiran"]);
            Assert.Equal("4", (string)Order("PB1004")["keterangan"]);

            Host.Tap("recyclerView_Histori#0");
            // The stored attachment name is used in the row's photo address.
            Assert.EndsWith("/pesan_transaksi/" + komplain["lampiran"], Host.Find<ImageView>("FotoPendukung").LoadedUrl);
        }

        [Fact]
        public void ABoxComplaintWithAPhotoFromTheCameraIsUploaded()
        {
            OpenOrder("Transaksi", "Dus", 0);
            Host.Tap("btn_konfirmasiPesanan");
            Host.Tap("cbxAjukanKomplain");
            Host.Type("txtSubjek", "Dus penyok");
            Host.Type("txtKomplain", "Satu dus rusak");
            Host.Tap("buttonBrowse"); // a picture from the gallery comes as a content uri
            Host.Answer(Photo(1300000));
            Assert.Equal("Foto yang anda pilih lebih dari 1Mb.", Device.LastToast);
            Host.Tap("buttonAmbilFoto");
            Host.Answer(Photo(3000));
            // The camera photo's path ends in ".jpg" even though the answered file is a PNG.
            Assert.EndsWith(".jpg", Host.Text("alamatFotoPendukung"));
            Host.Tap("buttonSetujuKomplain");

            Assert.StartsWith("Komplain nota PD2005 telah kami terima", Device.LastToast);
            var komplain = Assert.Single(Stored("komplain"));
            Assert.Equal("dus", (string)komplain["kind"]);
            Assert.Equal("Dus penyok", (string)komplain["subjek"]);
            Assert.NotNull((string)komplain["lampiran"]);
            Assert.Equal("4", (string)Order("PD2005")["keterangan"]);
        }

        [Fact]
        public void TheTransactionNoticeOpensTheHistory()
        {
            LogIn();
            // The notice dialog names the order and offers to open or close it; opening goes to
            // the history and marks the notice read.
            Host.Tap("btnNotifTransaksi");
            Assert.Contains("PB1004", Host.Text("txtNotifTransaksi"));
            Host.Tap("btnBuka");

            Assert.IsType<Histori_pembelian_main>(Host.Top);
            Assert.Equal(new[] { "PB1001", "PB1002", "PB1003" }, Notas());
            Assert.Equal("1", (string)Stored("notif_transaksi")[0]["dibaca"]);
        }

        [Fact]
        public void ClosingTheNoticeMarksItReadAndThenThereIsNone()
        {
            LogIn();
            Host.Tap("btnNotifTransaksi");
            Host.Tap("btnTutup");
            Assert.Empty(Device.Dialogs);
            Assert.IsType<MenuUtama>(Host.Top);
            Assert.Equal("1", (string)Stored("notif_transaksi")[0]["dibaca"]);

            // After it has been read, the button shows no dialog, only a toast saying there is no
            // new notice.
            Host.Tap("btnNotifTransaksi");
            Assert.Empty(Device.Dialogs);
            Assert.Equal("Tidak ada notifikasi transaksi baru", Device.LastToast);
        }
    }
}
