/*
 * Shows one purchase order picked by its index in a shared order list. It fills the recipient,
 * courier, price and status views, and loads the order's item lines from the server into a
 * RecyclerView. A confirm button opens a dialog where the user either confirms receipt or files a
 * complaint. A complaint first requests an upload token and has it checked. It is then sent either
 * with its text in the URL path or, when a picture was chosen, as a multipart POST. Gallery and
 * camera results come back through OnActivityResult, which sets uriFotoAndr and the path label
 * that the submit handler reads; the label text "tidak ada gambar yang dipilih" serves as the
 * shared no-picture marker.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.IO;
using System.Collections.Generic;
using Android.Net;
using Android;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AndroidHUD;
using System.Net;
using Newtonsoft.Json;
using Java.IO;
using Square.Picasso;
using System.Globalization;
using RestSharp;
namespace RalriRa
{
    /// <summary>
    /// Portrait-only screen; it needs an "index" extra pointing into BagiData3_dus.CrewManifest,
    /// otherwise setup stops early.
    /// </summary>
    [Activity(Label = "Transaksi Pembelian", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TransaksiPembelian_CrewMemberProfileActivity_dus : Activity
    {
        Android.Support.V7.Widget.RecyclerView _recyclerView;
        RecyclerView.LayoutManager _layoutManager;
        /// <summary>
        /// Adapter built from the fetched item lines of this order; it exists only after the
        /// awaited fetch in OnCreate completes.
        /// </summary>
        TransaksiPembelian_CrewMemberRecyclerViewAdapter2_dus _adapter;
        /// <summary>
        /// Text views filled once from the selected order; none of them change after OnCreate
        /// except through the submit handler's colour changes.
        /// </summary>
        TextView _nomorNota, _nama, _alamat, _provinsi, _kota, _kodepos, _noTelepon, _kurir, _jenis_pengiriman;
        TextView _totalHarga, _jumlahSepatu, _ongkos_kirim, _voucher, _total_pembayaran1, _total_pembayaran2, _nomor_resi;
        /// <summary>
        /// These four panels plus tempat_status_nota are recoloured together according to the order
        /// status code.
        /// </summary>
        LinearLayout _TransaksiPembelian_list_notabg, _tempat_bukti_transfer, _TransaksiPembelian_total_harga, _tempat_status_nota;
        TextView _TransaksiPembelian_Status;
        LinearLayout layout_btnKonfirmasiPesanan;
        ImageView tempatFotoPendukung;

        /// <summary>
        /// Request codes that OnActivityResult uses to tell a gallery pick (1000) from a camera
        /// capture (1500); they must stay different.
        /// </summary>
        public static readonly int PickImageId = 1000;
        public static readonly int GetPhotoID = 1500;
        Button btn_konfirmasiPesanan;
        LinearLayout tempat_status_nota;

        /// <summary>
        /// Body of the multipart upload response, shown as a toast after the upload.
        /// </summary>
        string responNYA = "";
        /// <summary>
        /// File uri of the chosen or captured picture; the multipart upload reads its Path, so
        /// OnActivityResult must have set it before a complaint with a picture is submitted.
        /// </summary>
        Android.Net.Uri uriFotoAndr;
        /// <summary>
        /// Fake progress percentage, 0 to 100, shared between the UI thread and the DoWork thread;
        /// the UI thread sets 0 before an upload and 100 once the response arrives.
        /// </summary>
        int uploadProcess;

        string tempPendukung = "";
        /// <summary>
        /// Application context, used for preferences, some toasts and Picasso loads.
        /// </summary>
        Context mContext = Application.Context;
        Button btnBrowse, btnUpload, btnAmbilFoto;
        TextView alamatFotoPendukung;
        /// <summary>
        /// Preferences that supply the user name and stored password hash used to build the token
        /// requests.
        /// </summary>
        AppPreferences ap;

        ProgressDialog _progressDialog;
        ImageView _imageView;
        TextView _hargaAwal;
        LinearLayout _layout_hargaAwal;
        RelativeLayout _layout_image_discount;

        /// <summary>
        /// Order code and courier copied from the selected order during OnCreate.
        /// </summary>
        string kodeA = "";
        string kargo = "";

        /// <summary>
        /// Async void, so the item-list fetch awaited here lets the UI keep running; the spinner
        /// shown first is dismissed only after that fetch completes. Views are bound, the complaint
        /// dialog is built, the order is shown, then the confirm button is wired.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ap = new AppPreferences(mContext);

            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();
            SetContentView(Resource.Layout.TransaksiPembelian_UserProfile_dus);
            // Bound here from the activity layout, then rebound below to the dialog's label. That
            // dialog label is the one that the picture handlers and the submit handler read and
            // write.
            alamatFotoPendukung = FindViewById<TextView>(Resource.Id.alamatFotoPendukung);
            _nomorNota = FindViewById<TextView>(Resource.Id.TransaksiPembelian_userProfile_nota);
            _nama = FindViewById<TextView>(Resource.Id.tPemb_userProfile_nama);
            _alamat = FindViewById<TextView>(Resource.Id.tPemb_userProfile_alamat);
            _kota = FindViewById<TextView>(Resource.Id.tPemb_userProfile_kota);
            _provinsi = FindViewById<TextView>(Resource.Id.tPemb_userProfile_provinsi);
            _noTelepon = FindViewById<TextView>(Resource.Id.tPemb_userProfile_noTelepon);
            _kodepos = FindViewById<TextView>(Resource.Id.tPemb_userProfile_kodepos);
            _kurir = FindViewById<TextView>(Resource.Id.tPemb_userProfile_kurir);
            _jenis_pengiriman = FindViewById<TextView>(Resource.Id.tPemb_userProfile_jenis_pengiriman);
            _totalHarga = FindViewById<TextView>(Resource.Id.totalHarga);
            _jumlahSepatu = FindViewById<TextView>(Resource.Id.jumlahSepatu);
            _ongkos_kirim = FindViewById<TextView>(Resource.Id.ongkos_kirim);
            _voucher = FindViewById<TextView>(Resource.Id.tPemb_voucher_userProfile_bukti);

            _total_pembayaran1 = FindViewById<TextView>(Resource.Id.total_pembayaran1);
            _total_pembayaran2 = FindViewById<TextView>(Resource.Id.tPemb_total_pembayaran2);
            _TransaksiPembelian_list_notabg = FindViewById<LinearLayout>(Resource.Id.TransaksiPembelian_list_notabg);

            _imageView = FindViewById<ImageView>(Resource.Id.imageBank);
            _tempat_bukti_transfer = FindViewById<LinearLayout>(Resource.Id.tempat_bukti_transfer);
            _TransaksiPembelian_total_harga = FindViewById<LinearLayout>(Resource.Id.TransaksiPembelian_total_harga);

            _nomor_resi = FindViewById<TextView>(Resource.Id.tPemb_userProfile_noResi);
            _tempat_status_nota = FindViewById<LinearLayout>(Resource.Id.tempat_status_nota);
            tempatFotoPendukung = FindViewById<ImageView>(Resource.Id.tPemb_fotoPendukung);

            _hargaAwal = FindViewById<TextView>(Resource.Id.hargaAwal);
            _layout_hargaAwal = FindViewById<LinearLayout>(Resource.Id.layout_hargaAwal);
            // Strike-through marks the original price, which is shown only when the discount
            // applies.
            _hargaAwal.PaintFlags = PaintFlags.StrikeThruText;
            _layout_image_discount = FindViewById<RelativeLayout>(Resource.Id.layout_discount);

            _TransaksiPembelian_Status = FindViewById<TextView>(Resource.Id.TransaksiPembelian_Status);

            layout_btnKonfirmasiPesanan = FindViewById<LinearLayout>(Resource.Id.layout_btnKonfirmasiPesanan);
            btn_konfirmasiPesanan = FindViewById<Button>(Resource.Id.btn_konfirmasiPesanan);
            tempat_status_nota = FindViewById<LinearLayout>(Resource.Id.tempat_status_nota);

            // The complaint dialog is built once and reused on every tap of the confirm button;
            // its child views are locals captured by the click handlers.
            Dialog dialog = new Dialog(this);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View popView = LayoutInflater.Inflate(Resource.Layout.form_komplain, null);
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(true);
            dialog.SetContentView(popView);
            LinearLayout layoutFormKomplain = popView.FindViewById<LinearLayout>(Resource.Id.layoutFormKomplain);
            Button buttonSetujuKomplain = popView.FindViewById<Button>(Resource.Id.buttonSetujuKomplain);
            Button buttonBatalKomplain = popView.FindViewById<Button>(Resource.Id.buttonBatalKomplain);
            RadioGroup rdoTerimaPesanan = popView.FindViewById<RadioGroup>(Resource.Id.rdoTerimaPesanan);
            RadioButton rdoTidak = popView.FindViewById<RadioButton>(Resource.Id.rbtnTidak);
            CheckBox cbxAjukanKomplain = popView.FindViewById<CheckBox>(Resource.Id.cbxAjukanKomplain);
            EditText txtSubjek = popView.FindViewById<EditText>(Resource.Id.txtSubjek);
            EditText txtKomplain = popView.FindViewById<EditText>(Resource.Id.txtKomplain);
            EditText txtkodea = popView.FindViewById<EditText>(Resource.Id.txtkodea);
            btnAmbilFoto = popView.FindViewById<Button>(Resource.Id.buttonAmbilFoto);
            btnBrowse = popView.FindViewById<Button>(Resource.Id.buttonBrowse);
            alamatFotoPendukung = popView.FindViewById<TextView>(Resource.Id.alamatFotoPendukung);
            // A missing extra gives -1, and setup stops here with the spinner still showing.
            int index = Intent.GetIntExtra("index", -1);
            if (index < 0) { return; }
            TransaksiPembelian_CrewMember_dus crewMember = BagiData3_dus.CrewManifest[index];


            _layoutManager = new LinearLayoutManager(this);

            try
            {
                _recyclerView = FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.tPemb_stuffsView);
                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch { }

            // The order's item lines are fetched by its code and also stored in the shared
            // BagiDataAmbilNotaTP_dus field before the adapter is built from them.
            BagiDataAmbilNotaTP_dus.AmbilNota_transaksiPembelian = await TransaksiPembelian_CrewManifest2_dus.GetAllCrewAsync(crewMember.kodea);
            _adapter = new TransaksiPembelian_CrewMemberRecyclerViewAdapter2_dus(BagiDataAmbilNotaTP_dus.AmbilNota_transaksiPembelian, Resources);
            _recyclerView.SetAdapter(_adapter);
            _progressDialog.Dismiss();


            kodeA = crewMember.kodea;
            kargo = crewMember.kurir;

            _nomorNota.Text = "Nota : " + crewMember.kodea;
            _nama.Text = crewMember.namaPenerima;
            _alamat.Text = crewMember.alamatPenerima;
            _provinsi.Text = crewMember.provinsi;
            _kota.Text = crewMember.kota;
            _kodepos.Text = crewMember.kodePos;
            _noTelepon.Text = crewMember.noHp;
            _kurir.Text = crewMember.kurir;
            _jenis_pengiriman.Text = crewMember.jenisPengiriman;
            _nomor_resi.Text = crewMember.noResi;
            // banyakSepatu is the box count; it also picks the discount branch below, and it must
            // parse as an int or OnCreate throws.
            _jumlahSepatu.Text = "Ongkos Kirim (" + crewMember.banyakSepatu + " Dus)";

            // The order's attachment picture is loaded only when lampiran is set.
            if(crewMember.lampiran != null)
                Picasso.With(mContext).Load("https://www.shop.example/member/images/pesan_transaksi/" + crewMember.lampiran).Into(tempatFotoPendukung);
            
            int jumlah = int.Parse(crewMember.banyakSepatu);
            // With the id-ID culture, the "C" format gives Rupiah amounts with Indonesian
            // separators.
            CultureInfo indonesia = new CultureInfo("id-ID");
            // Three or more boxes show the discount rows and subtract a 3% discount from the item
            // price.
            if(jumlah >= 3)
            {

                FindViewById<LinearLayout>(Resource.Id.layout_discount2).Visibility = ViewStates.Visible;
                _layout_hargaAwal.Visibility = ViewStates.Visible;
                _layout_image_discount.Visibility = ViewStates.Visible;

                // Both the total-price line and the struck-through original show the undiscounted
                // price.
                decimal price = decimal.Parse(crewMember.harga);
                string angka = price.ToString("C", indonesia);
                _totalHarga.Text = angka;
                _hargaAwal.Text = angka;

                decimal ongkir = decimal.Parse(crewMember.ongkir);
                angka = ongkir.ToString("C", indonesia);
                _ongkos_kirim.Text = angka;
                decimal voucher = decimal.Parse(crewMember.vocer);
                angka = voucher.ToString("C", indonesia);
                _voucher.Text = angka;

                // The discount uses integer arithmetic, so fractions are dropped, and harga must
                // also parse as an int here. Example: harga 250000 gives a discount of 7500 and
                // harga_akhir 242500. With ongkir 20000 and voucher 10000, the total is 252500.
                int harga = int.Parse(crewMember.harga);
                int discount_value = harga * 3 / 100;
                int harga_akhir = harga - discount_value;


                // The discount amount is written into an EditText of the layout.
                EditText teksDiskon = FindViewById<EditText>(Resource.Id.textView6);
                teksDiskon.Text = discount_value.ToString("C", indonesia);
                decimal hargaSetelahDiskon = harga_akhir;


                ongkir = decimal.Parse(crewMember.ongkir);
                voucher = decimal.Parse(crewMember.vocer);
                // Total is shipping plus discounted price minus voucher; the same text goes to
                // both total views.
                decimal totalBayar = (ongkir + hargaSetelahDiskon) - voucher;
                string totalRp = totalBayar.ToString("C", indonesia);
                _total_pembayaran1.Text = totalRp;

                _total_pembayaran2.Text = totalRp;
            }
            else
            {
                // Without the discount, the rows are hidden; the discount image is only made
                // invisible, so it keeps its space.
                FindViewById<LinearLayout>(Resource.Id.layout_discount2).Visibility = ViewStates.Gone;
                _layout_hargaAwal.Visibility = ViewStates.Gone;
                _layout_image_discount.Visibility = ViewStates.Invisible;

                decimal price = decimal.Parse(crewMember.harga);
                string angka = price.ToString("C", indonesia);
                _totalHarga.Text = angka;

                decimal ongkir = decimal.Parse(crewMember.ongkir);
                angka = ongkir.ToString("C", indonesia);
                _ongkos_kirim.Text = angka;

                decimal voucher = decimal.Parse(crewMember.vocer);
                angka = voucher.ToString("C", indonesia);

                _voucher.Text = angka;

                decimal hargaBarang = decimal.Parse(crewMember.harga);
                ongkir = decimal.Parse(crewMember.ongkir);
                voucher = decimal.Parse(crewMember.vocer);
                // Total is shipping plus price minus voucher. Example: 20000 + 150000 − 10000 =
                // 160000.
                decimal totalBayar = (ongkir + hargaBarang) - voucher;
                angka = totalBayar.ToString("C", indonesia);
                _total_pembayaran1.Text = angka;

                _total_pembayaran2.Text = angka;
            }


            // keterangan is the order status code. Each branch sets the status text, the confirm
            // button's visibility and one colour on four panels. Only "1" and "2" show the confirm
            // button, "4" and "5" share text and colour, and any other value keeps the layout
            // defaults.
            if (crewMember.keterangan == "0")
            {
                _TransaksiPembelian_Status.Text = "Semua pesanan anda gagal dikirim, uang anda akan masuk pada wallet kami dan anda bisa menarik dana kapanpun.";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Color.Rgb(153, 13, 41));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(153, 13, 41));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(153, 13, 41));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(153, 13, 41));

            }
            else if (crewMember.keterangan == "1")
            {
                _TransaksiPembelian_Status.Text = "Semua pesanan anda sedang dalam pengiriman. Silahkan lakukan konfirmasi pesanan setelah anda menerima pesanan.";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Visible;
                tempat_status_nota.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));
            }
            else if (crewMember.keterangan == "2")
            {
                _TransaksiPembelian_Status.Text = "Sebagian pesanan yang tersedia sudah dikirimkan, uang pesanan yang kosong akan masuk pada wallet kami dan anda bisa menariknya kapanpun. Silahkan lakukan konfirmasi pesanan setelah anda menerima pesanan";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Visible;
                tempat_status_nota.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));
            }
            else if (crewMember.keterangan == "3")
            {
                _TransaksiPembelian_Status.Text = "Pesanan telah anda terima dengan baik.";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(0, 170, 56));
            }
            else if (crewMember.keterangan == "4")
            {
                _TransaksiPembelian_Status.Text = "Anda melakukan komplain pesanan. Silahkan login pada website dan cek pada bagian pesan komplain";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Color.Rgb(102, 0, 102));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(102, 0, 102));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(102, 0, 102));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(102, 0, 102));
            }
            else if (crewMember.keterangan == "5")
            {
                _TransaksiPembelian_Status.Text = "Anda melakukan komplain pesanan. Silahkan login pada website dan cek pada bagian pesan komplain";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Color.Rgb(102, 0, 102));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(102, 0, 102));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(102, 0, 102));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(102, 0, 102));
            }

            // Captured flag so the dialog's handlers are attached once; attaching again would make
            // every later event fire its handler more than once.
            bool dialogSiap = false;
            btn_konfirmasiPesanan.Click += delegate (object b, EventArgs c)
            {
                dialog.Show();
                if (dialogSiap) return; // the dialog's handlers are attached on the first opening only
                dialogSiap = true;

                // Gallery pick: the label is reset to the no-picture marker, then a chooser for
                // any image type opens, and its result reaches OnActivityResult with PickImageId.
                btnBrowse.Click += new EventHandler((object sender, EventArgs args) =>
                {

                    // The HUD is dismissed at the end of this same handler, before the chooser
                    // returns anything.
                    AndHUD.Shared.Show(this, "Mengambil gambar..", -1, MaskType.Black);

                    try
                    {
                        alamatFotoPendukung.Text = "tidak ada gambar yang dipilih";
                    }
                    catch { }

                    // Replaces the activity's own Intent property; the "index" extra was already
                    // read, so later reads of Intent see this picker intent instead.
                    Intent = new Android.Content.Intent();
                    Intent.SetType("image/*");
                    Intent.SetAction(Android.Content.Intent.ActionGetContent);
                    StartActivityForResult(Android.Content.Intent.CreateChooser(Intent, "Pilih Gambar"), TransaksiPembelian_CrewMemberProfileActivity_dus.PickImageId);

                    AndHUD.Shared.Dismiss();
                });




                // The camera button gets a handler only when some app handles image capture. The
                // picture folder is created first because the capture writes into it.
                if (IsThereAnAppToTakePictures())
                {
                    CreateDirectoryForPictures();
                    //Taking Picture
                    btnAmbilFoto.Click += new EventHandler(async (object sender, EventArgs args) =>
                    {
                        Android.Content.Intent intent = new Android.Content.Intent(MediaStore.ActionImageCapture);
                        // The GUID gives each capture a new file name; App._file is where
                        // OnActivityResult looks for the photo afterwards.
                        App._file = new Java.IO.File(App._dir, string.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
                        intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
                        StartActivityForResult(intent, GetPhotoID);
                    });
                }




                // Checking the box shows the complaint form with the order code. Unchecking it
                // while "Tidak" is selected re-checks it, which fires this handler again into the
                // first branch, so a complaint stays required after answering no. Otherwise the
                // form hides.
                cbxAjukanKomplain.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    if (cbxAjukanKomplain.Checked)
                    {
                        txtkodea.Text = crewMember.kodea;
                        layoutFormKomplain.Visibility = ViewStates.Visible;
                        return;
                    }
                    else if (!cbxAjukanKomplain.Checked)
                    {
                        if (rdoTidak.Checked)
                        {
                            txtkodea.Text = crewMember.kodea;
                            cbxAjukanKomplain.Checked = true;
                            txtSubjek.Text = rdoTidak.Text;
                            return;
                        }
                        else if(!rdoTidak.Checked)
                        {
                            layoutFormKomplain.Visibility = ViewStates.Gone;
                        }
                    }
                };

                // Choosing "Tidak" checks the complaint box, which fires the handler above, and
                // copies the button's text into the subject.
                rdoTerimaPesanan.CheckedChange += delegate (object sender, RadioGroup.CheckedChangeEventArgs args)
                {
                    if (rdoTidak.Checked)
                    {
                        cbxAjukanKomplain.Checked = true;
                        txtSubjek.Text = rdoTidak.Text;
                        return;
                    }
                };

                // Cancel resets the label to the no-picture marker so a later submit does not use
                // an old path; uriFotoAndr keeps its value.
                buttonBatalKomplain.Click += (object sender, EventArgs args) =>
                {
                    alamatFotoPendukung.Text = "tidak ada gambar yang dipilih";
                    dialog.Dismiss();
                };
                // Submit: with the box unchecked it sends a plain receipt confirmation with status
                // "0". With the box checked it validates subject and details, gets and checks an
                // upload token, then sends the complaint with status "1".
                buttonSetujuKomplain.Click += new EventHandler(async (object sender, EventArgs args) =>
                {
                    string url1 = "";
                    if (cbxAjukanKomplain.Checked)
                    {
                        

                        // Subject is checked before details; an empty one only shows a toast, and
                        // nothing is sent.
                        if (txtSubjek.Text != "" && txtSubjek.Text != null)
                        {
                            if (txtKomplain.Text != "" && txtKomplain.Text != null)
                            {
                                // The marker still in the label means no picture, so the complaint
                                // text travels in the URL path only.
                                if (alamatFotoPendukung.Text == "tidak ada gambar yang dipilih")
                                {

                                    //Ambil token upload
                                    //ambil token dulu
                                    string ap_hashP = ap.getHashP() + "<MOBILE_SALT>";
                                    // The stored password hash is salted and MD5-hashed before it
                                    // goes into the token request URL.
                                    ap_hashP = MD5Hash(ap_hashP);
                                    string tokenMd5 = "";
                                    string url = "https://www.shop.example/api_2/api.php/request_token_upload/login_telrizo_mobile/" + ap.getNamaUser() + "/" + ap_hashP;
                                    try
                                    {
                                        // The returned token is salted and hashed again; a failed
                                        // request or unparsable body falls to the outer catch.
                                        tokenMd5 = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(url)).token + "<MOBILE_SALT>";
                                        tokenMd5 = MD5Hash(tokenMd5);

                                        // The user name is hashed four times with a different salt
                                        // appended between rounds. The result is then placed
                                        // between fixed text pieces and two random 8-character
                                        // parts to form kunciUser.
                                        string username = ap.getNamaUser();

                                        username = MD5Hash(username);
                                        username = username + "<VERIFICATION_SALT>";
                                        username = MD5Hash(username);
                                        username = username + "<BRAND_SALT>";
                                        username = MD5Hash(username);
                                        username = username + "<MOBILE_SALT>";
                                        username = MD5Hash(username);
                                        string awalan = "e058";
                                        string acakAwal = randomKey(8, true);
                                        string tengah = "17";
                                        string sisipan = "dd";
                                        string acakAkhir = randomKey(8, true);
                                        string kunciUser = awalan + acakAwal + tengah + username + sisipan + acakAkhir;

                                        AmbilKeterangan hasilcektoken = new AmbilKeterangan();

                                        // The server replies with status "1" when the token is
                                        // accepted; any other status shows its keterangan message
                                        // instead.
                                        url = "https://www.shop.example/api_2/api.php/cekTokenUpload/namaterserah/" + kunciUser + "/" + tokenMd5 + "/ini_mobile";
                                        try
                                        {
                                            hasilcektoken = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));

                                            if (hasilcektoken.status == "1")
                                            {
                                                try
                                                {

                                                    // Subject and details are escaped with
                                                    // EscapeDataString so spaces and slashes stay inside
                                                    // their path segments; the last segment is the label
                                                    // text, here the no-picture marker.
                                                    url = "https://www.shop.example/api_2/api.php/konfirmasi_dan_komplain_pesanan_dus/pesan_user_transaksi/"
                                                    + ap.getNamaUser() + "/" + crewMember.kodea + "/" +
                                                    "1" + "/" + System.Uri.EscapeDataString(txtSubjek.Text) + "/" + System.Uri.EscapeDataString(txtKomplain.Text) + "/" + alamatFotoPendukung.Text;
                                                    AmbilKeterangan hasilKonfirmasi = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchKonfirmasiDanKomplainPesanan(url));

                                                    // After a reply, two panels take the blue colour,
                                                    // the reply message is shown, and the screen closes.
                                                    _TransaksiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));
                                                    _TransaksiPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));


                                                    Toast.MakeText(this, hasilKonfirmasi.keterangan, ToastLength.Long).Show();
                                                    _progressDialog.Dismiss();
                                                    dialog.Dismiss();
                                                    this.Finish();
                                                }
                                                catch (WebException we)
                                                {
                                                    // An HTTP error from the send shows its status code
                                                    // and description; the dialog stays open for another
                                                    // try.
                                                    HttpStatusCode statusCode = ((HttpWebResponse)we.Response).StatusCode;
                                                    Toast.MakeText(this, statusCode.ToString() +
                                                        ", desc : " + ((HttpWebResponse)we.Response).StatusDescription, ToastLength.Long).Show();

                                                    

                                                }
                                            }
                                            else
                                            {
                                                // A rejected token clears the HUD, resets progress
                                                // and shows the server's reason.
                                                AndHUD.Shared.Dismiss(this);
                                                uploadProcess = 0;
                                                Toast.MakeText(mContext, hasilcektoken.keterangan, ToastLength.Long).Show();
                                            }
                                        }
                                        catch
                                        {
                                            // Any failure in the token check or the send resets
                                            // progress and asks the user to retry.
                                            AndHUD.Shared.Dismiss(this);
                                            uploadProcess = 0;
                                            Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                            AndHUD.Shared.Dismiss();
                                        }




                                    }
                                    catch
                                    {
                                        AndHUD.Shared.Dismiss(this);
                                        uploadProcess = 0;
                                        Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                    }
                                }
                                else
                                {
                                    //Loop Timer

                                    ThreadStart ts = new ThreadStart(DoWork);
                                    // DoWork runs on its own thread to show fake upload progress
                                    // while the request runs. The thread is aborted after either
                                    // outcome of the upload path, success or failure.
                                    Thread myThread = new Thread(ts);
                                    myThread.Start();
                                    // Progress starts from 0 for this upload; DoWork reads it on
                                    // its next pass.
                                    uploadProcess = 0;

                                    //Ambil token upload
                                    //ambil token dulu
                                    string ap_hashP = ap.getHashP() + "<MOBILE_SALT>";
                                    ap_hashP = MD5Hash(ap_hashP);
                                    string tokenMd5 = "";
                                    string url = "https://www.shop.example/api_2/api.php/request_token_upload/login_telrizo_mobile/" + ap.getNamaUser() + "/" + ap_hashP;
                                    try
                                    {
                                        tokenMd5 = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(url)).token + "<MOBILE_SALT>";
                                        tokenMd5 = MD5Hash(tokenMd5);

                                        string username = ap.getNamaUser();

                                        username = MD5Hash(username);
                                        username = username + "<VERIFICATION_SALT>";
                                        username = MD5Hash(username);
                                        username = username + "<BRAND_SALT>";
                                        username = MD5Hash(username);
                                        username = username + "<MOBILE_SALT>";
                                        username = MD5Hash(username);
                                        string awalan = "e058";
                                        string acakAwal = randomKey(8, true);
                                        string tengah = "17";
                                        string sisipan = "dd";
                                        string acakAkhir = randomKey(8, true);
                                        string kunciUser = awalan + acakAwal + tengah + username + sisipan + acakAkhir;

                                        AmbilKeterangan hasilcektoken = new AmbilKeterangan();

                                        url = "https://www.shop.example/api_2/api.php/cekTokenUpload/namaterserah/" + kunciUser + "/" + tokenMd5 + "/ini_mobile";
                                        try
                                        {
                                            hasilcektoken = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));

                                            if (hasilcektoken.status == "1")
                                            {

                                                try
                                                {
                                                    // Multipart POST with the order fields and the
                                                    // picture file at uriFotoAndr.Path. That path was
                                                    // set by OnActivityResult from the gallery copy or
                                                    // the camera file.
                                                    var client = new RestClient("https://www.shop.example/post_image_komplain_dus.php");
                                                    var request = new RestRequest("post_image_komplain_dus.php", Method.POST);
                                                    request.AddParameter("username", ap.getNamaUser());
                                                    request.AddParameter("kodeA", crewMember.kodea);
                                                    request.AddParameter("statusKomplain", "1");
                                                    request.AddParameter("subjek", txtSubjek.Text);
                                                    request.AddParameter("isiKomplain", txtKomplain.Text);
                                                    request.AddFile("file", uriFotoAndr.Path, "image/pjpeg");

                                                    var response = await client.ExecuteTaskAsync(request);
                                                    responNYA = response.Content;
                                                    // Setting 100 once the response arrives lets the
                                                    // progress thread display 100% until it is aborted.
                                                    uploadProcess = 100;

                                                    Toast.MakeText(this, responNYA, ToastLength.Long).Show();


                                                    _progressDialog.Dismiss();


                                                    dialog.Dismiss();
                                                    // Closing the activity does not stop this handler,
                                                    // which continues to the thread abort below.
                                                    this.Finish();

                                                }
                                                catch (WebException we)
                                                {
                                                    HttpStatusCode statusCode = ((HttpWebResponse)we.Response).StatusCode;
                                                    Toast.MakeText(this, statusCode.ToString() +
                                                        ", desc : " + ((HttpWebResponse)we.Response).StatusDescription, ToastLength.Long).Show();

                                                }
                                            }
                                            else
                                            {
                                                AndHUD.Shared.Dismiss(this);
                                                uploadProcess = 0;
                                                Toast.MakeText(mContext, hasilcektoken.keterangan, ToastLength.Long).Show();
                                            }
                                        }
                                        catch
                                        {
                                            AndHUD.Shared.Dismiss(this);
                                            uploadProcess = 0;
                                            Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                            AndHUD.Shared.Dismiss();
                                        }
                                        myThread.Abort();




                                    }
                                    catch
                                    {
                                        myThread.Abort();
                                        AndHUD.Shared.Dismiss(this);
                                        uploadProcess = 0;
                                        Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                    }
                                }
                            }
                            else
                            {
                                Toast.MakeText(mContext, "Silahkan isi detil komplain anda.", ToastLength.Long).Show();
                            }
                        }
                        else
                        {
                            Toast.MakeText(mContext, "Silahkan isi subjek komplain anda.", ToastLength.Long).Show();
                        }
                    }
                    else
                    {
                        // A plain confirmation sends status "0" with an empty last segment. A
                        // failed request closes the dialog and switches to the reconnect screen.
                        url1 = "https://www.shop.example/api_2/api.php/konfirmasi_dan_komplain_pesanan_dus/pesan_user_transaksi/"
                                + ap.getNamaUser() + "/" + crewMember.kodea + "/" +
                                "0" + "/";
                            AmbilKeterangan hasilKonfirmasi;
                            try { hasilKonfirmasi = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchKonfirmasiDanKomplainPesanan(url1)); }
                            catch { dialog.Dismiss(); internetRecon("MainActivity"); return; }
                            Toast.MakeText(this, hasilKonfirmasi.keterangan, ToastLength.Long).Show();

                            _progressDialog.Dismiss();
                            dialog.Dismiss();
                            this.Finish();
                    }

                });
            };
            // The transfer-proof picture is loaded by the order's bukti file name once the confirm
            // button is wired.
            Picasso.With(mContext).Load("https://www.shop.example/member/bukti/dus/" + crewMember.bukti).Into(_imageView);

        }

        /// <summary>
        /// Opens InternetReconnect with the name of the activity to go back to, then closes this
        /// screen.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            Intent intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", namaActivity);
            StartActivity(intent);
            Finish();
        }
        
        /// <summary>
        /// The action bar's up button closes this screen; other items go to the base handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {

                case Android.Resource.Id.Home:
                    {
                        Finish();
                        return true;
                    }


            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Creates the app's folder under the public Pictures directory if it is absent and stores
        /// it in App._dir, which each capture file is created in.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            App._dir = new Java.IO.File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), "ShopMobile");
            if (!App._dir.Exists())
            {
                App._dir.Mkdirs();
            }
        }

        /// <summary>
        /// True when at least one activity accepts an image-capture intent with the default
        /// category; a null or empty list gives false.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Android.Content.Intent intent = new Android.Content.Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities = PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Same capture steps as the camera button's handler, but a failure shows a toast instead
        /// of throwing.
        /// </summary>
        private void TakeAPicture(object sender, EventArgs eventArgs)
        {
            try
            {
                Android.Content.Intent intent = new Android.Content.Intent(MediaStore.ActionImageCapture);
                App._file = new Java.IO.File(App._dir, string.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
                intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
                StartActivityForResult(intent, TransaksiPembelian_CrewMemberProfileActivity_dus.GetPhotoID);
            }
            catch (Exception _exx)
            {
                Toast.MakeText(this, "Foto yang anda ambil belum tersimpan dengan baik, silahkan ulangi dan tunggu beberapa 3-6 detik setelah anda memfoto", ToastLength.Long).Show();

            }
        }

        /// <summary>
        /// Handles both request codes; a cancelled result leaves uriFotoAndr and the label as they
        /// were.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == TransaksiPembelian_CrewMemberProfileActivity_dus.PickImageId && resultCode == Result.Ok && data != null)
            {
                // the gallery gives a content uri, whose path is no file: the picture is copied into the app's cache
                var salinan = new Java.IO.File(CacheDir, "foto_pendukung." + ContentResolver.GetType(data.Data).Split('/')[1]);
                using (var input = ContentResolver.OpenInputStream(data.Data)) using (var output = System.IO.File.Create(salinan.Path)) input.CopyTo(output);
                uriFotoAndr = Android.Net.Uri.FromFile(salinan);

                string targetFile = uriFotoAndr.Path + "_resized.png";

                // ResizeImage decides from the copied file's length whether the label takes its
                // path or goes back to the marker.
                ResizeImage(uriFotoAndr.Path, targetFile, 300, 450, this);

            }


            if (requestCode == TransaksiPembelian_CrewMemberProfileActivity_dus.GetPhotoID && resultCode == Result.Ok)
            {
                // A media-scan broadcast registers the new photo. Then uriFotoAndr and the label
                // point at it, so submit takes the upload path.
                Android.Content.Intent mediaScanIntent = new Android.Content.Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri contentUri = Android.Net.Uri.FromFile(App._file);
                mediaScanIntent.SetData(contentUri);
                SendBroadcast(mediaScanIntent);

                uriFotoAndr = contentUri;

                alamatFotoPendukung.Text = contentUri.Path;
                //PATH FOTO

                App.bitmap = BitmapHelpers.LoadAndResizeBitmap(App._file.Path, 500, 500);
                if (App.bitmap != null)
                {
                    App.bitmap = null;
                }


            }
            GC.Collect();

        }


        /// <summary>
        /// Static state for the camera steps: the picture folder, the current capture's file and a
        /// bitmap slot. Because it is static, its values outlive this activity.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Android.Graphics.Bitmap bitmap;
        }


        /// <summary>
        /// Builds size characters. For each one, a fair coin chooses between the digit branch and
        /// an uppercase letter, 65 plus 0 to 25, i.e. A to Z. lowerCase lowercases the result; e.g.
        /// size 8 can give "4kq0zm7b".
        /// </summary>
        public static string randomKey(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            int i;
            char ch;
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                for (i = 1; i < size + 1; i++)
                {
                    if (NextRandomInt(rng, 2) == 0)
                    {
                        ch = NextRandomInt(rng, 9).ToString()[0];
                        builder.Append(ch);
                    }
                    else
                    {
                        ch = Convert.ToChar(65 + NextRandomInt(rng, 26));
                        builder.Append(ch);
                    }
                }
            }
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }

        /// <summary>
        /// Draws an even value from 0 to max−1 by rejecting raw values at or above limit, the
        /// largest multiple of max in uint range. For max 26, limit is 4294967274, so each
        /// remainder comes from exactly 165191049 accepted values. max must be above 0.
        /// </summary>
        private static int NextRandomInt(System.Security.Cryptography.RandomNumberGenerator rng, int max)
        {
            byte[] buffer = new byte[4];
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)max);
        }

        /// <summary>
        /// MD5 over the text's ASCII bytes, returned as 32 lowercase hex characters; ASCII encoding
        /// turns any non-ASCII character into '?' before hashing.
        /// </summary>
        public static string MD5Hash(string text)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //compute hash from the bytes of text
            md5.ComputeHash(System.Text.ASCIIEncoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Endless loop that every 2 seconds adds a random 0 to 9 to uploadProcess, capped at 100,
        /// and shows the value in the HUD; it ends only when the thread is aborted.
        /// </summary>
        public void DoWork()
        {
            for (;;)
            {
                int lama = uploadProcess; // the UI thread may set it meanwhile: it is only changed if still this value
                if (uploadProcess < 100)
                {
                    Random random = new Random();
                    int tambahan = random.Next(0, 10);
                    if (lama + tambahan >= 100)
                    {
                        // For example, at 95 with tambahan 7 the sum 102 reaches the cap, so 100
                        // is written.
                        Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                    }
                    else
                    {
                        Interlocked.CompareExchange(ref uploadProcess, lama + tambahan, lama);
                    }

                    AndHUD.Shared.Show(this, "Uploading..." + uploadProcess +
                    "%", uploadProcess, MaskType.Black);
                    Thread.Sleep(2000);
                }
                else if (uploadProcess >= 100)
                {
                    Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                    AndHUD.Shared.Show(this, "Uploading..." + uploadProcess +
                    "%", uploadProcess, MaskType.Black);
                    Thread.Sleep(2000);
                }
            }
        }


        /// <summary>
        /// POSTs an empty body to url and returns the response text. Errors, including WebException
        /// for HTTP error statuses, reach the caller, which decides what to show.
        /// </summary>
        private async Task<string> FetchUserAsync(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same request as FetchUserAsync; used for the receipt confirmation and the text-only
        /// complaint.
        /// </summary>
        private async Task<string> FetchKonfirmasiDanKomplainPesanan(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows a HUD and checks the file length. Over 1,200,000 bytes gives a toast and resets
        /// the label to the no-picture marker; otherwise the label takes sourceFile. A missing file
        /// makes FileInfo.Length throw.
        /// </summary>
        public void ResizeImage(string sourceFile, string targetFile, float maxWidth, float maxHeight, Context mcontex)
        {
            AndHUD.Shared.Show(mcontex, "menyiapkan data...", -1, MaskType.Black);
            FileInfo file = new FileInfo(sourceFile);

            if (file.Length > 1200000)
            {
                //ukuran file lebih dari 1Mb

                Toast.MakeText(mcontex, "Foto yang anda pilih lebih dari 1Mb.", ToastLength.Long).Show();
                alamatFotoPendukung.Text = "tidak ada gambar yang dipilih";

                AndHUD.Shared.Dismiss(mcontex);
            }
            else
            {
                AndHUD.Shared.Dismiss(mcontex);
                alamatFotoPendukung.Text = sourceFile;
            }
        }

    }
}
