/*
 * Shows one purchase receipt and lets the buyer confirm that the order arrived or file a complaint
 * about it. OnCreate reads an index from the starting intent and uses it to pick a receipt from
 * BagiData3.CrewManifest. It loads that receipt's line items into a RecyclerView, fills the
 * address and price fields, and sets the status wording and colours from the receipt's keterangan
 * code. The confirm button opens a dialog whose handlers send either a plain confirmation or a
 * complaint, with or without a picture; a chosen picture arrives through OnActivityResult, and the
 * text of alamatFotoPendukung records whether one was chosen. Complaints first fetch a token and
 * pass a hashed verification check, and a picture upload runs DoWork on a second thread that
 * animates progress through the shared uploadProcess field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using RestSharp;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using System.Globalization;
using Android.Graphics;
using Java.IO;
using Android.Provider;
using Android.Graphics.Drawables;
using Square.Picasso;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Net;
using System.Threading;

namespace RalriRa
{
    /// <summary>
    /// Locked to portrait, so turning the device does not recreate the activity and repeat the
    /// network load in OnCreate.
    /// </summary>
    [Activity(Label = "Transaksi Pembelian", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TransaksiPembelian_CrewMemberProfileActivity : Activity
    {
        // Define private member variables:

        private  RecyclerView _recyclerView;
        /// <summary>
        /// Both are set up in OnCreate; the adapter is only created once the line items for the
        /// receipt have been fetched.
        /// </summary>
        private RecyclerView.LayoutManager _layoutManager;
        private TransaksiPembelian_CrewMemberRecyclerViewAdapter2 _adapter;

        /// <summary>
        /// Receipt header and address fields, filled once from the selected receipt in OnCreate.
        /// </summary>
        private TextView _nomorNota;
        private TextView _nama;
        private TextView _alamat;
        private TextView _provinsi;
        private TextView _kota;
        private TextView _kodepos;
        private TextView _noTelepon;
        private TextView _kurir;
        private TextView _jenis_pengiriman;
        /// <summary>
        /// _totalHarga shows the goods price only; _total_pembayaran1 and _total_pembayaran2 both
        /// show the same computed total.
        /// </summary>
        private TextView _totalHarga;
        /// <summary>
        /// Bound to the TransaksiPembelian_ongkir2 view; it receives the shipping label text that
        /// includes the pair count.
        /// </summary>
        private TextView _jumlahSepatu;
        private TextView _ongkos_kirim;
        private TextView _voucher;
        private TextView _total_pembayaran1;
        private TextView _total_pembayaran2;
        private TextView _nomor_resi;

        /// <summary>
        /// These panels and the status area are recoloured together by the status switch in
        /// OnCreate.
        /// </summary>
        private LinearLayout _TransaksiPembelian_list_notabg;
        private LinearLayout _tempat_bukti_transfer;
        private LinearLayout _TransaksiPembelian_total_harga;
        private LinearLayout _tempat_status_nota;
        private TextView _TransaksiPembelian_Status;

        /// <summary>
        /// Shown only for status codes 1 and 2, when there is a delivery to confirm.
        /// </summary>
        private LinearLayout layout_btnKonfirmasiPesanan;
        private ImageView tempatFotoPendukung;
        private Button btn_konfirmasiPesanan;
        /// <summary>
        /// Bound to the same view id as _tempat_status_nota; the status switch colours the view
        /// through this field.
        /// </summary>
        private LinearLayout tempat_status_nota;

        /// <summary>
        /// Upload progress in percent, 0 to 100, written by the UI thread and by DoWork on its own
        /// thread; DoWork updates it with Interlocked.CompareExchange, so a value the UI thread
        /// stored after DoWork read it is not overwritten.
        /// </summary>
        private int uploadProcess;

        private Button btnBrowse;
        private Button btnUpload;
        private Button btnAmbilFoto;
        /// <summary>
        /// Its text doubles as state: the sentinel "tidak ada gambar yang dipilih" means no
        /// picture, any other text is the chosen file's path, and the submit handler branches on
        /// it.
        /// </summary>
        private TextView alamatFotoPendukung;
        string tempPendukung = "";

        /// <summary>
        /// Source of the user name and the getHashP value that go into the token, verification and
        /// complaint URLs.
        /// </summary>
        private AppPreferences ap;

        string kodeA = "";
        string kargo = "";

        /// <summary>
        /// Application context, used for Picasso loads and for some toasts where no activity
        /// context is needed.
        /// </summary>
        Context mContext = Android.App.Application.Context;
        private ProgressDialog _progressDialog;
        private ImageView _imageView;

        /// <summary>
        /// Being async void, this returns to Android at the first await. The views and the dialog
        /// are set up before that point, and everything after the line-item fetch runs later, on
        /// the UI thread, once the fetch completes.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            ap = new AppPreferences(mContext);

            // The spinner is shown before the layout is set and stays up until the line items have
            // been fetched.
            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();

            SetContentView(Resource.Layout.Layout_Transaksi_Pembelian);

            _nomorNota = FindViewById<TextView>(Resource.Id.nomornota);
            _nama = FindViewById<TextView>(Resource.Id.nama);
            _alamat = FindViewById<TextView>(Resource.Id.alamat);
            _kota = FindViewById<TextView>(Resource.Id.kota);
            _provinsi = FindViewById<TextView>(Resource.Id.provinsi);
            _noTelepon = FindViewById<TextView>(Resource.Id.no_hp);
            _kodepos = FindViewById<TextView>(Resource.Id.kodepos);
            _kurir = FindViewById<TextView>(Resource.Id.kurir);
            _jenis_pengiriman = FindViewById<TextView>(Resource.Id.jenis_kurir);
            _totalHarga = FindViewById<TextView>(Resource.Id.TransaksiPembelian_harga);
            _jumlahSepatu = FindViewById<TextView>(Resource.Id.TransaksiPembelian_ongkir2);
            _ongkos_kirim = FindViewById<TextView>(Resource.Id.TransaksiPembelian_ongkir);
            _voucher = FindViewById<TextView>(Resource.Id.TransaksiPembelian_voucher);
            _total_pembayaran1 = FindViewById<TextView>(Resource.Id.TransaksiPembelian_total1);
            _total_pembayaran2 = FindViewById<TextView>(Resource.Id.TransaksiPembelian_total2);

            _TransaksiPembelian_list_notabg = FindViewById<LinearLayout>(Resource.Id.list_notabg);
            _imageView = FindViewById<ImageView>(Resource.Id.TransaksiPembelianimageView2);
            _tempat_bukti_transfer = FindViewById<LinearLayout>(Resource.Id.tempat_bukti_transfer);
            _TransaksiPembelian_total_harga = FindViewById<LinearLayout>(Resource.Id.common_total_list);
            _nomor_resi = FindViewById<TextView>(Resource.Id.TransaksiPembelian_nomor_resi);

            _tempat_status_nota = FindViewById<LinearLayout>(Resource.Id.tempat_status_nota);
            tempatFotoPendukung = FindViewById<ImageView>(Resource.Id.FotoPendukung);
            _TransaksiPembelian_Status = FindViewById<TextView>(Resource.Id.TransaksiPembelian_Status);

            layout_btnKonfirmasiPesanan = FindViewById<LinearLayout>(Resource.Id.layout_btnKonfirmasiPesanan);
            btn_konfirmasiPesanan = FindViewById<Button>(Resource.Id.btnKonfirmasiPesanan);
            tempat_status_nota = FindViewById<LinearLayout>(Resource.Id.tempat_status_nota);

            // One dialog instance is built here and reused for every press of the confirm button,
            // so what the user typed is kept between openings.
            Dialog dialog = new Dialog(this);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            View view = LayoutInflater.Inflate(Resource.Layout.dialogKonfirmasiDanKomplainPesanan, null);
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(true);

            dialog.SetContentView(view);

            // Views of the confirm/complaint dialog; the lambdas below capture them as locals.
            LinearLayout layoutFormKomplain = view.FindViewById<LinearLayout>(Resource.Id.layoutFormKomplain);
            Button buttonSetujuKomplain = view.FindViewById<Button>(Resource.Id.buttonSetujuKomplain);
            Button buttonBatalKomplain = view.FindViewById<Button>(Resource.Id.buttonBatalKomplain);
            RadioGroup rdoTerimaPesanan = view.FindViewById<RadioGroup>(Resource.Id.rdoTerimaPesanan);
            RadioButton rdoYa = view.FindViewById<RadioButton>(Resource.Id.rdoYa);
            RadioButton rdoTidak = view.FindViewById<RadioButton>(Resource.Id.rdoTidak);
            CheckBox cbxAjukanKomplain = view.FindViewById<CheckBox>(Resource.Id.cbxAjukanKomplain);
            ImageView _tempPreview = view.FindViewById<ImageView>(Resource.Id.imageView1);
            EditText txtSubjek = view.FindViewById<EditText>(Resource.Id.txtSubjekKomplain);
            EditText txtKomplain = view.FindViewById<EditText>(Resource.Id.txtIsiKomplain);
            EditText txtkodea = view.FindViewById<EditText>(Resource.Id.txtKode);

            // These three are fields rather than locals because OnActivityResult and ResizeImage
            // write the picture path into alamatFotoPendukung.
            btnAmbilFoto = view.FindViewById<Button>(Resource.Id.btnAmbilFoto);
            btnBrowse = view.FindViewById<Button>(Resource.Id.btnBrowse);
            alamatFotoPendukung = view.FindViewById<TextView>(Resource.Id.lblAlamatFotoPendukung);

            // Without an "index" extra, GetIntExtra returns -1 and the method stops before any
            // receipt data is loaded.
            int position = Intent.GetIntExtra("index", -1);

            if (position < 0)
                return;

            // The receipt shown is looked up by position in the shared BagiData3.CrewManifest
            // list.
            TransaksiPembelian_CrewMember crewMember = BagiData3.CrewManifest[position];

            _layoutManager = new LinearLayoutManager(this);
            try
            {
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.TransaksiPembelian_recyclerView1);
                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch
            {
            }

            // Fetches the line items for this receipt's kodea and stores them in the shared
            // BagiDataAmbilNotaTP holder before handing them to the adapter; the spinner closes
            // only after this returns.
            BagiDataAmbilNotaTP.AmbilNota_transaksiPembelian = await TransaksiPembelian_CrewManifest2.GetAllCrewAsync(crewMember.kodea);

            _adapter = new TransaksiPembelian_CrewMemberRecyclerViewAdapter2(BagiDataAmbilNotaTP.AmbilNota_transaksiPembelian, Resources);
            _recyclerView.SetAdapter(_adapter);

            _progressDialog.Dismiss();

            // kodea is the receipt number shown in the header and placed in every confirmation and
            // complaint request below.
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
            // Example: banyakSepatu 3 gives "Ongkos Kirim (3 Pasang)".
            _jumlahSepatu.Text = "Ongkos Kirim (" + crewMember.banyakSepatu + " Pasang)";

            // A receipt with a lampiran shows that stored image; without one the ImageView keeps
            // its layout content.
            if (crewMember.lampiran != null)
            {
                Picasso.With(mContext).Load("https://www.shoestore.example/member/images/pesan_transaksi/" + crewMember.lampiran).Into(tempatFotoPendukung);
            }

            // Amounts arrive as invariant-culture number strings and are shown in the id-ID
            // currency format, so a stored "150000" is displayed with the rupiah symbol and
            // Indonesian separators.
            CultureInfo culture = new CultureInfo("id-ID");
            decimal harga = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            string rupiah = harga.ToString("C", culture);
            _totalHarga.Text = rupiah;

            decimal ongkir = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
            rupiah = ongkir.ToString("C", culture);
            _ongkos_kirim.Text = rupiah;

            decimal vocer = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
            rupiah = vocer.ToString("C", culture);
            _voucher.Text = rupiah;

            decimal hargaBarang = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            ongkir = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
            vocer = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
            // Total paid is goods plus shipping minus voucher. For example, harga 150000, ongkir
            // 20000 and vocer 10000 give 160000, which is written to both total fields.
            decimal totalPembayaran = (ongkir + hargaBarang) - vocer;
            rupiah = totalPembayaran.ToString("C", culture);

            _total_pembayaran1.Text = rupiah;
            _total_pembayaran2.Text = rupiah;

            // Codes 0 (nothing could be sent, money goes to the wallet), 1 (shipped) and 2 (partly
            // shipped) use blue; 3 (received) uses green; 4 and 5 (complaint filed) use purple.
            // Only 1 and 2 show the confirm button, and any other code leaves the layout's default
            // text, colours and button visibility.
            if (crewMember.keterangan == "0")
            {
                _TransaksiPembelian_Status.Text = "Semua pesanan anda gagal dikirim, uang anda akan masuk pada wallet kami dan anda bisa menarik dana kapanpun.";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;

                tempat_status_nota.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
            }
            else if (crewMember.keterangan == "1")
            {
                _TransaksiPembelian_Status.Text = "Semua pesanan anda sedang dalam pengiriman. Silahkan lakukan konfirmasi pesanan setelah anda menerima pesanan.";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Visible;
                tempat_status_nota.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
            }
            else if (crewMember.keterangan == "2")
            {
                _TransaksiPembelian_Status.Text = "Sebagian pesanan yang tersedia sudah dikirimkan, uang pesanan yang kosong akan masuk pada wallet kami dan anda bisa menariknya kapanpun. Silahkan lakukan konfirmasi pesanan setelah anda menerima pesanan";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Visible;
                tempat_status_nota.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
            }
            else if (crewMember.keterangan == "3")
            {
                _TransaksiPembelian_Status.Text = "Pesanan telah anda terima dengan baik.";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
            }
            else if (crewMember.keterangan == "4")
            {
                _TransaksiPembelian_Status.Text = "Anda melakukan komplain pesanan. Silahkan login pada website dan cek pada bagian pesan komplain";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Android.Graphics.Color.Rgb(102,0,102));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
            }
            else if (crewMember.keterangan == "5")
            {
                _TransaksiPembelian_Status.Text = "Anda melakukan komplain pesanan. Silahkan login pada website dan cek pada bagian pesan komplain";
                layout_btnKonfirmasiPesanan.Visibility = ViewStates.Gone;
                tempat_status_nota.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
                _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
                _TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(102, 0, 102));
            }

            // Set on the first press so the dialog's inner handlers are attached once; attaching
            // them on every press would stack duplicates and fire each action several times.
            bool dialogSiap = false;
            btn_konfirmasiPesanan.Click += (sender, args) =>
            {
                dialog.Show();
                if (dialogSiap) return; // the dialog's handlers are attached on the first opening only
                dialogSiap = true;

                // Resets the label first, so a cancelled gallery pick leaves the dialog in the
                // no-picture state; the pick result arrives in OnActivityResult with PickImageId.
                btnBrowse.Click += (browseSender, browseArgs) =>
                {
                    AndroidHUD.AndHUD.Shared.Show(this, "Mengambil gambar..", -1, AndroidHUD.MaskType.Black);
                    try
                    {
                        alamatFotoPendukung.Text = "tidak ada gambar yang dipilih";
                    }
                    catch
                    {
                    }
                    // Assigning the activity's Intent property replaces the intent it was started
                    // with; the index has already been read above.
                    Intent = new Intent();
                    Intent.SetType("image/*");
                    Intent.SetAction(Intent.ActionGetContent);
                    StartActivityForResult(Intent.CreateChooser(Intent, "Pilih Gambar"), PickImageId);
                    AndroidHUD.AndHUD.Shared.Dismiss();
                };

                // The camera button only gets a handler when some app can handle an image-capture
                // intent, and the picture folder is created at that point.
                if (IsThereAnAppToTakePictures())
                {
                    CreateDirectoryForPictures();
                    btnAmbilFoto.Click += (photoSender, photoArgs) =>
                    {
                        var intent = new Intent(MediaStore.ActionImageCapture);
                        // A GUID in the name gives each capture its own file in App._dir;
                        // OnActivityResult reads it back from App._file.
                        App._file = new Java.IO.File(App._dir, String.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
                        intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
                        StartActivityForResult(intent, GetPhotoID);
                    };
                }

                // Unchecking the complaint box is undone while "Tidak" is selected: the handler
                // checks it again and refills the subject, so a buyer who reports non-receipt
                // keeps the complaint form.
                cbxAjukanKomplain.CheckedChange += (checkSender, checkArgs) =>
                {
                    if (cbxAjukanKomplain.Checked)
                    {
                        txtkodea.Text = crewMember.kodea;
                        layoutFormKomplain.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        if (cbxAjukanKomplain.Checked == false)
                        {
                            if (rdoTidak.Checked)
                            {
                                txtkodea.Text = crewMember.kodea;
                                cbxAjukanKomplain.Checked = true;
                                txtSubjek.Text = rdoTidak.Text;
                            }
                            else
                            {
                                layoutFormKomplain.Visibility = ViewStates.Gone;
                            }
                        }
                    }
                };

                // Choosing "Tidak" turns the complaint box on, which fires the handler above and
                // shows the form; choosing "Ya" changes nothing here.
                rdoTerimaPesanan.CheckedChange += (radioSender, radioArgs) =>
                {
                    if (rdoTidak.Checked)
                    {
                        cbxAjukanKomplain.Checked = true;
                        txtSubjek.Text = rdoTidak.Text;
                    }
                };



                // Cancelling clears the picture label so the next opening starts in the no-picture
                // state, then closes the dialog without sending anything.
                buttonBatalKomplain.Click += (cancelSender, cancelArgs) =>
                {
                    alamatFotoPendukung.Text = "tidak ada gambar yang dipilih";
                    dialog.Dismiss();

                };

                // There are three outcomes. With the complaint box unchecked, it sends a plain
                // confirmation with flag 0. With it checked, it needs non-empty subject and text
                // and sends a complaint with flag 1: as URL path segments when no picture is
                // chosen, or as a multipart upload that includes the picture file.
                buttonSetujuKomplain.Click += async (submitSender, submitArgs) =>
                {
                    string url = "";
                    if (cbxAjukanKomplain.Checked)
                    {
                        // An empty subject or text stops here with a toast, and the dialog stays
                        // open for correction.
                        if (txtSubjek.Text != "" && txtSubjek.Text != null)
                        {
                            if (txtKomplain.Text != "" && txtKomplain.Text != null)
                            {
                                // The sentinel text means no picture was chosen, so the complaint
                                // travels in the URL; any other label text leads to the upload
                                // branch under else.
                                if(alamatFotoPendukung.Text == "tidak ada gambar yang dipilih")
                                {
                                    // Token request: the getHashP value with a salt appended is
                                    // hashed once with MD5 and sent with the user name; the
                                    // returned token is then salted and hashed the same way before
                                    // it goes back for verification.
                                    string hashP = ap.getHashP() + "<APP_SALT>";
                                    hashP = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(hashP);

                                    string tokenNYA = "";
                                    string urlToken = "https://www.shoestore.example/store_2/api.php/request_token_upload/login_telrizo_mobile/" + ap.getNamaUser() + "/" + hashP;
                                    try
                                    {
                                        var token = Newtonsoft.Json.JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                                        tokenNYA = token.token + "<APP_SALT>";
                                        tokenNYA = MD5Hash(tokenNYA);
                                        // The verification code is the user name hashed four
                                        // times, with a different salt appended before each of the
                                        // last three rounds; each MD5Hash result is 32 lowercase
                                        // hex characters.
                                        string kodeverifikasiNYA = ap.getNamaUser();
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);
                                        kodeverifikasiNYA += "<VERIFICATION_SALT>";
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);
                                        kodeverifikasiNYA += "<SECONDARY_SALT>";
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);
                                        kodeverifikasiNYA += "<APP_SALT>";
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);

                                        var awalan = "e058";
                                        var acakAwal = TransaksiPembelian_CrewMemberProfileActivity.randomKey(8, true);
                                        var tengah = "17";
                                        var sisipan = "dd";
                                        var acakAkhir = TransaksiPembelian_CrewMemberProfileActivity.randomKey(8, true);
                                        // The parts are 4 fixed characters, 8 random, 2 fixed, the
                                        // 32-character hash, 2 fixed and 8 random, so the string
                                        // is always 56 characters long and the hash starts at
                                        // offset 14.
                                        var unikEnkripsi = awalan + acakAwal + tengah + kodeverifikasiNYA + sisipan + acakAkhir;

                                        AmbilKeterangan keteranganVerifikasi = new AmbilKeterangan();
                                        // The complaint is sent only when this check returns
                                        // status "1"; any other status shows the server's
                                        // keterangan text and leaves the dialog open.
                                        url = "https://www.shoestore.example/store_2/api.php/cekTokenUpload/namaterserah/" + unikEnkripsi + "/" + tokenNYA + "/ini_mobile";

                                        try
                                        {
                                            keteranganVerifikasi = Newtonsoft.Json.JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                                            if (keteranganVerifikasi.status == "1")
                                            {
                                                try
                                                {
                                                    // Subject and text are passed through
                                                    // EscapeDataString because they travel as path
                                                    // segments; without escaping, a slash or space in
                                                    // the user's text would change the URL's path.
                                                    url = "https://www.shoestore.example/store_2/api.php/konfirmasi_dan_komplain_pesanan/pesan_user_transaksi/" + ap.getNamaUser() + "/" + crewMember.kodea + "/1/" + System.Uri.EscapeDataString(txtSubjek.Text) + "/" + System.Uri.EscapeDataString(txtKomplain.Text) + "/"+alamatFotoPendukung.Text;
                                                    var hasilKonfirmasi = Newtonsoft.Json.JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchKonfirmasiDanKomplainPesanan(url));
                                                    _TransaksiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));_TransaksiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                                                    Toast.MakeText(this, hasilKonfirmasi.keterangan, ToastLength.Long).Show();
                                                    _progressDialog.Dismiss();
                                                    dialog.Dismiss();
                                                    // Closes this receipt screen once the server's
                                                    // answer has been shown.
                                                    Finish();
                                                }
                                                catch (WebException ex)
                                                {
                                                    Toast.MakeText(this, ((HttpWebResponse)ex.Response).StatusCode + ", desc : " + ((HttpWebResponse)ex.Response).StatusDescription, ToastLength.Long).Show();
                                                }
                                            }
                                            else
                                            {
                                                // Resetting uploadProcess to 0 here and in the catch
                                                // blocks leaves the counter ready for another
                                                // attempt.
                                                AndroidHUD.AndHUD.Shared.Dismiss(this);
                                                uploadProcess = 0;
                                                Toast.MakeText(mContext, keteranganVerifikasi.keterangan, ToastLength.Long).Show();
                                            }
                                        }
                                        catch
                                        {
                                            AndroidHUD.AndHUD.Shared.Dismiss(this);
                                            uploadProcess = 0;
                                            Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                            AndroidHUD.AndHUD.Shared.Dismiss();
                                        }
                                    }
                                    catch
                                    {
                                        AndroidHUD.AndHUD.Shared.Dismiss(this);
                                        uploadProcess = 0;
                                        Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                    }
                                }
                                else
                                {
                                    // The progress thread starts before the token request and is
                                    // aborted after the upload attempt on every path through the
                                    // try blocks below.
                                    ThreadStart childref = new ThreadStart(DoWork);
                                    Thread MyThread = new Thread(childref);
                                    MyThread.Start();
                                    uploadProcess = 0;

                                    // Same token and verification steps as the no-picture branch
                                    // above.
                                    string hashP = ap.getHashP() + "<APP_SALT>";
                                    hashP = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(hashP);

                                    string tokenNYA = "";
                                    string urlToken = "https://www.shoestore.example/store_2/api.php/request_token_upload/login_telrizo_mobile/" + ap.getNamaUser() + "/" + hashP;
                                    try
                                    {
                                        var token = Newtonsoft.Json.JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(urlToken));
                                        tokenNYA = token.token + "<APP_SALT>";
                                        tokenNYA = MD5Hash(tokenNYA);
                                        string kodeverifikasiNYA = ap.getNamaUser();
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);
                                        kodeverifikasiNYA += "<VERIFICATION_SALT>";
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);
                                        kodeverifikasiNYA += "<SECONDARY_SALT>";
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);
                                        kodeverifikasiNYA += "<APP_SALT>";
                                        kodeverifikasiNYA = TransaksiPembelian_CrewMemberProfileActivity.MD5Hash(kodeverifikasiNYA);

                                        var awalan = "e058";
                                        var acakAwal = TransaksiPembelian_CrewMemberProfileActivity.randomKey(8, true);
                                        var tengah = "17";
                                        var sisipan = "dd";
                                        var acakAkhir = TransaksiPembelian_CrewMemberProfileActivity.randomKey(8, true);
                                        var unikEnkripsi = awalan + acakAwal + tengah + kodeverifikasiNYA + sisipan + acakAkhir;

                                        AmbilKeterangan keteranganVerifikasi = new AmbilKeterangan();
                                        url = "https://www.shoestore.example/store_2/api.php/cekTokenUpload/namaterserah/" + unikEnkripsi + "/" + tokenNYA + "/ini_mobile";

                                        try
                                        {
                                            keteranganVerifikasi = Newtonsoft.Json.JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                                            if (keteranganVerifikasi.status == "1")
                                            {
                                                try
                                                {
                                                    var client = new RestClient("https://www.shoestore.example/post_image_komplain.php");



                                                    // Multipart POST carrying the user name, the receipt
                                                    // code, complaint flag 1, subject, text and the file
                                                    // at uriFotoAndr, which OnActivityResult set to
                                                    // either the cached gallery copy or the camera file.
                                                    var request = new RestRequest("post_image_komplain.php", Method.POST);
                                                    request.AddParameter("username", ap.getNamaUser());
                                                    request.AddParameter("kodeA", crewMember.kodea);
                                                    request.AddParameter("statusKomplain", "1");
                                                    request.AddParameter("subjek",txtSubjek.Text);
                                                    request.AddParameter("isiKomplain",txtKomplain.Text);


                                                    request.AddFile("file", uriFotoAndr.Path, "image/pjpeg");

                                                    IRestResponse responData = await client.ExecuteTaskAsync(request);
                                                    // The raw response body is kept in responNYA and
                                                    // shown as the toast text.
                                                    responNYA = responData.Content;

                                                    uploadProcess = 100;
                                                    Toast.MakeText(this, (responNYA), ToastLength.Long).Show();
                                                    _progressDialog.Dismiss();
                                                    dialog.Dismiss();
                                                    Finish();
                                                }
                                                catch (WebException ex)
                                                {
                                                    Toast.MakeText(this, ((HttpWebResponse)ex.Response).StatusCode + ", desc : " + ((HttpWebResponse)ex.Response).StatusDescription, ToastLength.Long).Show();
                                                }

                                            }
                                            else
                                            {
                                                AndroidHUD.AndHUD.Shared.Dismiss(this);
                                                uploadProcess = 0;
                                                Toast.MakeText(mContext, keteranganVerifikasi.keterangan, ToastLength.Long).Show();
                                            }
                                        }
                                        catch
                                        {
                                            AndroidHUD.AndHUD.Shared.Dismiss(this);
                                            uploadProcess = 0;
                                            Toast.MakeText(this, "Koneksi terputus saat upload, silahkan coba lagi", ToastLength.Short).Show();
                                            AndroidHUD.AndHUD.Shared.Dismiss();
                                        }
                                        // Stops the progress thread once the upload attempt has
                                        // finished, whether it succeeded or not.
                                        MyThread.Abort();
                                    }
                                    catch
                                    {
                                        MyThread.Abort();
                                        AndroidHUD.AndHUD.Shared.Dismiss(this);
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
                        // Plain confirmation: flag 0 in the path and no subject or text. If the
                        // request or its parsing fails, the dialog closes and the reconnect screen
                        // opens with MainActivity as the return target.
                        url = "https://www.shoestore.example/store_2/api.php/konfirmasi_dan_komplain_pesanan/pesan_user_transaksi/" + ap.getNamaUser() + "/" + crewMember.kodea + "/0/";
                        AmbilKeterangan hasilKonfirmasi;
                        try { hasilKonfirmasi = Newtonsoft.Json.JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchKonfirmasiDanKomplainPesanan(url)); }
                        catch { dialog.Dismiss(); internetRecon("MainActivity"); return; }
                        Toast.MakeText(this, hasilKonfirmasi.keterangan, ToastLength.Long).Show();
                        _progressDialog.Dismiss();
                        dialog.Dismiss();
                        Finish();
                    }
                };
            };

            // Loads the transfer proof image for the receipt after the dialog wiring above; unlike
            // lampiran, bukti is not checked for null first.
            Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/" + crewMember.bukti).Into(_imageView);
        }

        /// <summary>
        /// Creates an app folder under the shared Pictures directory; Mkdirs also creates any
        /// missing parents, and an existing folder is left as it is.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            App._dir = new Java.IO.File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), "ShoeStore");
            if (!App._dir.Exists())
            {
                App._dir.Mkdirs();
            }
        }

        /// <summary>
        /// Asks the package manager for activities that answer an image-capture intent; a null or
        /// empty result means there is no camera app, and the camera button then gets no handler.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities =
                PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Static holder shared by every instance of this activity: the capture target file and its
        /// folder are set before the camera starts and read back in OnActivityResult.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }

        /// <summary>
        /// Same capture steps as the camera-button handler in OnCreate, except that a failure shows
        /// a toast instead of propagating.
        /// </summary>
        void TakeAPicture(object sender, EventArgs eventArgs)
        {
            try
            {
                Intent intent = new Intent(MediaStore.ActionImageCapture);
                App._file = new Java.IO.File(App._dir, String.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
                intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
                StartActivityForResult(intent, GetPhotoID);
            }
            catch (Exception)
            {
                Toast.MakeText(this, "Foto yang anda ambil belum tersimpan dengan baik, silahkan ulangi dan tunggu beberapa 3-6 detik setelah anda memfoto", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Request codes that let OnActivityResult tell a gallery-chooser result from a camera
        /// result.
        /// </summary>
        public static readonly int PickImageId = 1000;
        public static readonly int GetPhotoID = 1500;


        /// <summary>
        /// Picture sent by a complaint upload: a file uri of either the cached gallery copy or the
        /// camera file.
        /// </summary>
        Android.Net.Uri uriFotoAndr;
        /// <summary>
        /// Handles both picture sources. A camera result always leaves a file path in
        /// alamatFotoPendukung; a gallery result does so unless the copy is over the size limit,
        /// and that path is what switches the submit handler to its upload branch.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if ((requestCode == PickImageId) && (resultCode == Result.Ok) && (data != null))
            {
                Android.Net.Uri uri = data.Data;
                // the gallery gives a content uri, whose path is no file: the picture is copied into the app's cache
                var salinan = new Java.IO.File(CacheDir, "foto_pendukung." + ContentResolver.GetType(uri).Split('/')[1]);
                using (var input = ContentResolver.OpenInputStream(uri)) using (var output = System.IO.File.Create(salinan.Path)) input.CopyTo(output);
                uriFotoAndr = Android.Net.Uri.FromFile(salinan);
                // ResizeImage reads only sourceFile: a copy larger than 1200000 bytes resets the
                // label to the no-picture sentinel, otherwise the label takes the copy's path.
                var targetPath = uriFotoAndr.Path + "_resized.png";
                ResizeImage(uriFotoAndr.Path, targetPath, 300, 450, this);
            }
            else if (requestCode == GetPhotoID && resultCode == Result.Ok)
            {
                // The media scan broadcast makes the new photo visible to gallery apps; the label
                // and uriFotoAndr then both point at the camera file.
                Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri contentUri = Android.Net.Uri.FromFile(App._file);
                mediaScanIntent.SetData(contentUri);
                SendBroadcast(mediaScanIntent);
                uriFotoAndr = contentUri;
                alamatFotoPendukung.Text = contentUri.Path;
                App.bitmap = BitmapHelpers.LoadAndResizeBitmap(App._file.Path, 500, 500);
                if (App.bitmap != null)
                {
                    App.bitmap = null;
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Builds size characters, each a coin flip between a digit and an uppercase letter.
        /// Next(0, 9) excludes 9, so digits run from 0 to 8, and Floor(26 * NextDouble() + 65)
        /// gives codes 65 to 90, A to Z. With lowerCase true the letters come out lowercase, so
        /// randomKey(8, true) yields eight characters drawn from 0-8 and a-z.
        /// </summary>
        public static string randomKey(int size, bool lowerCase)
        {
            var builder = new StringBuilder();
            var _rand = new System.Random();

            for (int i = 1; i < (size + 1); i++)
            {
                char ch;
                if (_rand.Next(100) % 2 == 0)
                {
                    ch = _rand.Next(0, 9).ToString()[0];
                    builder.Append(ch);
                }
                else
                {
                    ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * _rand.NextDouble() + 65)));
                    builder.Append(ch);
                }
            }

            if (lowerCase)
                return builder.ToString().ToLower();

            return builder.ToString();
        }

        /// <summary>
        /// Hashes the ASCII bytes of text, so any non-ASCII character is encoded as '?' before
        /// hashing, and returns the 16-byte digest as 32 lowercase hex characters.
        /// </summary>
        public static string MD5Hash(string text)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            md5.ComputeHash(Encoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                sb.Append(result[i].ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Runs on the thread started for a picture upload and loops until Abort stops it. Each
        /// pass adds a random 0 to 9 to uploadProcess, capped at 100, redraws the HUD with the
        /// percentage and sleeps two seconds; for example, at 95 a draw of 7 would give 102, so 100
        /// is stored instead.
        /// </summary>
        public void DoWork()
        {
            while (true)
            {
                int lama = uploadProcess; // the UI thread may set it meanwhile: it is only changed if still this value
                if (uploadProcess < 100)
                {
                    Random random = new Random();
                    int RandomNumber = random.Next(0, 10);
                    if (lama + RandomNumber >= 100)
                    {
                        Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                    }
                    else
                    {
                        Interlocked.CompareExchange(ref uploadProcess, lama + RandomNumber, lama);
                    }

                    AndroidHUD.AndHUD.Shared.Show(this, "Uploading..." + uploadProcess + "%", uploadProcess, AndroidHUD.MaskType.Black);
                    Thread.Sleep(2000);
                }
                else if (uploadProcess >= 100)
                {
                    // At 100 the value is held, and the HUD keeps showing 100% every two seconds
                    // until the thread is aborted.
                    Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                    AndroidHUD.AndHUD.Shared.Show(this, "Uploading..." + uploadProcess + "%", uploadProcess, AndroidHUD.MaskType.Black);
                    Thread.Sleep(2000);
                }

            }
        }

        /// <summary>
        /// Opens the reconnect screen, passing in "activity" the name of the screen to return to,
        /// and closes this one.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            Intent intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", namaActivity);
            this.StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// The action-bar Home (up) button, enabled in OnCreate, closes this screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Sends a POST with no body to url and returns the response body as text. Any failure,
        /// including an HTTP error status that WebRequest raises as WebException, reaches the
        /// caller's catch blocks.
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
        /// Same request shape as FetchUserAsync, used for the confirmation and complaint endpoints.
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
        /// Body of the last picture upload's response, shown in the toast.
        /// </summary>
        private string responNYA = "";

        /// <summary>
        /// Checks only the size of sourceFile. Above 1200000 bytes it warns and puts the no-picture
        /// sentinel back in the label; otherwise the label takes sourceFile. The HUD opened at the
        /// start is dismissed on both paths.
        /// </summary>
        public void ResizeImage(string sourceFile, string targetFile, float maxWidth, float maxHeight, Context mcontex)
        {
            AndroidHUD.AndHUD.Shared.Show(mcontex, "menyiapkan data...", -1, AndroidHUD.MaskType.Black);

            if (new System.IO.FileInfo(sourceFile).Length > 1200000)
            {
                Toast.MakeText(mcontex, "Foto yang anda pilih lebih dari 1Mb.", ToastLength.Long).Show();
                alamatFotoPendukung.Text = "tidak ada gambar yang dipilih";
                AndroidHUD.AndHUD.Shared.Dismiss(mcontex);
            }
            else
            {
                AndroidHUD.AndHUD.Shared.Dismiss(mcontex);
                alamatFotoPendukung.Text = sourceFile;
            }
        }
    }
}
