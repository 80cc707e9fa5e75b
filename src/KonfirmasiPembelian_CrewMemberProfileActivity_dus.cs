/*
 * Shows one wholesale order picked from BagiData2_dus.CrewManifest by its "index" extra, loads its
 * item lines into a RecyclerView, works out totals with a 3% discount from three boxes upward, and
 * colours the screen by payment status. The user then picks a transfer-proof picture from the
 * gallery or takes one with the camera. OnActivityResult stores its location in uriFotoAndr and
 * its path in _alamatFoto, which buttonUploadClick checks before uploading. The upload first asks
 * the server for a token, then sends hashed user and token values for verification, and only on
 * status "1" posts the picture with the order code and courier. Meanwhile DoWork runs on its own
 * thread and drives a progress overlay from the shared uploadProcess field, which the UI thread
 * pushes to 100 once the post ends.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using Java.IO;
using Android.Provider;
using Java.Net;
using Android.Webkit;
using RestSharp;
using System.Text;
using System.Security.Cryptography;
using Android.Media;
using Android.Text;
using Android.Text.Style;
using Square.Picasso;
using SupportActionBar = Android.Support.V7.App.ActionBar;
using AlertDialog = Android.App.AlertDialog;
using RestClient = RestSharp.RestClient;
using Uri = Android.Net.Uri;
using System.Net;
using System.IO;
using System;
using System.Globalization;
using System.Threading;
using Android.Graphics;
using Android.Content;

namespace RalriRa
{
    [Activity(Label = "Konfirmasi Pembelian Grosir", ScreenOrientation = ScreenOrientation.Portrait)]
    public class KonfirmasiPembelian_CrewMemberProfileActivity_dus : Activity
    {
        RecyclerView _recyclerView;
        RecyclerView.LayoutManager _layoutManager;
        KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus _adapter;
        TextView _nomorNota;
        TextView _nama;
        TextView _alamat;
        TextView _provinsi;
        TextView _kota;
        TextView _kodepos;
        TextView _noTelepon;
        TextView _kurir;
        TextView _jenis_pengiriman;
        TextView _totalHarga;
        TextView _jumlahSepatu;
        TextView _ongkos_kirim;
        TextView _voucher;
        TextView _total_pembayaran1;
        TextView _total_pembayaran2;
        TextView _upload_teks;
        TextView _hargaAwal;
        LinearLayout _layout_hargaAwal;
        LinearLayout _KonfirmasiPembelian_list_notabg;
        LinearLayout _tempat_bukti_transfer;
        LinearLayout _KonfirmasiPembelian_total_harga;
        RelativeLayout _layout_image_discount;

        Button _btnUpload;
        Button _btnBrowse;
        Button _btnAmbilFoto;
        TextView _alamatFoto;

        /// <summary>
        /// Location of the chosen or captured proof picture; set in OnActivityResult and read for
        /// the file part of the upload.
        /// </summary>
        Android.Net.Uri uriFotoAndr;

        /// <summary>
        /// Request codes passed to StartActivityForResult so that OnActivityResult can tell a
        /// gallery pick from a camera capture.
        /// </summary>
        public static readonly int PickImageId = 1000;
        public static readonly int GetPhotoID = 1500;

        /// <summary>
        /// Body of the last upload reply; starting as an empty string keeps the Contains checks in
        /// the upload's finally block from throwing when no reply was stored.
        /// </summary>
        string responNYA = "";

        private Context mContext = Application.Context;

        private class TimerExampleState
        {
            public int counter = 0;
            public Timer tmr;
        }

        /// <summary>
        /// Progress percentage shared between the UI thread and the DoWork thread: 0 restarts the
        /// simulated climb and 100 holds the overlay at 100%.
        /// </summary>
        int uploadProcess;

        AppPreferences ap;

        /// <summary>
        /// Order code and courier of the shown order, copied in OnCreate and posted as form fields
        /// with the upload.
        /// </summary>
        private string kodeA = "";
        private string kargo = "";

        ProgressDialog _progressDialog;

        /// <summary>
        /// Static holder for the camera's target file, its folder and a preview bitmap, so the
        /// values survive the camera round trip and are shared by every instance of this screen.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }
        ImageView _imageView;
        /// <summary>
        /// Shows a spinner, binds the views, reads the order at the "index" position and awaits its
        /// item lines before dismissing the spinner. It then writes the address, totals and status
        /// styling and attaches the button handlers.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ap = new AppPreferences(mContext);
            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();
            SetContentView(Resource.Layout.KonfirmasiPembelian_CrewMemberlay_dus);
            _nomorNota = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_no_nota);
            _nama = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_nama);
            _alamat = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_alamat);
            _kota = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_kota);
            _provinsi = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_provinsi);
            _noTelepon = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_noTelepon);
            _kodepos = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_kodepos);
            _kurir = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_kurir);
            _jenis_pengiriman = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_jenispengiriman);
            _totalHarga = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_total_harga1);
            _jumlahSepatu = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_ongkir_sepatu);
            _ongkos_kirim = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_ongkir);
            _voucher = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_voucher);
            _total_pembayaran1 = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_total_pembayaran1);
            _total_pembayaran2 = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_total_pembayaran2);
            _KonfirmasiPembelian_list_notabg = FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_list_notabg);
            _imageView = FindViewById<ImageView>(Resource.Id.TampilanSpecial_image_bukti);
            _btnUpload = FindViewById<Button>(Resource.Id.TampilanSpecial_btn_upload);
            _btnBrowse = FindViewById<Button>(Resource.Id.KonfirmasiPembelian_btnBrowse);
            _btnAmbilFoto = FindViewById<Button>(Resource.Id.KonfirmasiPembelian_btnAmbilFoto);
            _alamatFoto = FindViewById<TextView>(Resource.Id.TampilanSpecial_alamatFoto);
            _upload_teks = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_upload_teks);
            _tempat_bukti_transfer = FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_tempatbukti);
            _KonfirmasiPembelian_total_harga = FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_total_harga);
            _hargaAwal = FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_total_hargaawal);
            _layout_hargaAwal = FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_layout_hargaawal);
            // The original price is drawn struck through, for the case where a discounted total is
            // shown beside it.
            _hargaAwal.PaintFlags = PaintFlags.StrikeThruText;
            _layout_image_discount = FindViewById<RelativeLayout>(Resource.Id.TampilanSpecial_layout_discount_image);

            // Without an "index" extra the value is -1, and the method returns before any order
            // data is read.
            var crewManifestPosition = Intent.GetIntExtra("index", -1);
            if (crewManifestPosition < 0)
            {
                return;
            }
            // The position indexes the list filled by
            // KonfirmasiPembelian_CrewManifest_dus.GetAllCrewAsync; a position past its end
            // throws.
            var crewMember = BagiData2_dus.CrewManifest[crewManifestPosition];

            _layoutManager = new LinearLayoutManager(this);

            try
            {
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.KonfirmasiPembelian_CrewMemberRecyclerView);
                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch
            {
            }

            // Item lines for this order code are kept in the static BagiDataAmbilNotaKP_dus holder
            // and handed to the adapter, and the spinner is dismissed only after they arrive.
            BagiDataAmbilNotaKP_dus.AmbilNota_konfirmasiPembelian = await KonfirmasiPembelian_CrewManifest2_dus.GetAllCrewAsync(crewMember.kodea);
            _adapter = new KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus(BagiDataAmbilNotaKP_dus.AmbilNota_konfirmasiPembelian, this.Resources);

            _recyclerView.SetAdapter(_adapter);
            _progressDialog.Dismiss();

            // Saved for buttonUploadClick, which sends them as the kodeA and kargo form fields.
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
            _jumlahSepatu.Text = "Ongkos Kirim (" + crewMember.banyakSepatu + " Dus)";
            // The box count chooses the discount branch; int.Parse throws on a value that is not a
            // whole number.
            int banyakDus = int.Parse(crewMember.banyakSepatu);

            // The id-ID culture makes the "C" format print amounts as rupiah.
            CultureInfo cultureInfo = new CultureInfo("id-ID");
            
            // Three or more boxes earn a 3% discount on the goods price. With hrg 100000, ongkir
            // 20000 and vocer 5000: diskon = 100000*3/100 = 3000, the paid price is 97000 and the
            // total is 20000 + 97000 - 5000 = 112000.
            if (banyakDus >= 3)
            {
                FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_layout_discount).Visibility = ViewStates.Visible;
                _layout_hargaAwal.Visibility = ViewStates.Visible;
                _layout_image_discount.Visibility = ViewStates.Visible;
                // decimal.Parse reads these strings with the device's current culture. Both
                // _totalHarga and _hargaAwal show the undiscounted price.
                decimal harga = decimal.Parse(crewMember.hrg);
                string angkaRp = harga.ToString("C", cultureInfo);
                _totalHarga.Text = angkaRp;
                _hargaAwal.Text = angkaRp;
                decimal ongkir = decimal.Parse(crewMember.ongkir);
                angkaRp = ongkir.ToString("C", cultureInfo);
                _ongkos_kirim.Text = angkaRp;
                decimal voucher = decimal.Parse(crewMember.vocer);
                angkaRp = voucher.ToString("C", cultureInfo);
                _voucher.Text = angkaRp;

                // Integer arithmetic truncates the discount, so hrg 1234 gives 3702 / 100 = 37.
                // Here hrg must be a whole number or int.Parse throws. Above about 715 million,
                // the product by 3 overflows int and wraps, because arithmetic is unchecked by
                // default.
                int hargaAwal = int.Parse(crewMember.hrg);
                int diskon = (hargaAwal * 3) / 100;
                int hargaDiskon = hargaAwal - diskon;

                // The discount amount is written, formatted as rupiah, into an EditText.
                FindViewById<EditText>(Resource.Id.KonfirmasiPembelian_text_discount).Text = diskon.ToString("C", cultureInfo);

                decimal hargaBayar = hargaDiskon;
                ongkir = decimal.Parse(crewMember.ongkir);
                voucher = decimal.Parse(crewMember.vocer);
                // Shipping plus the discounted price minus the voucher; the same total fills both
                // total fields.
                decimal jumlahHarga = ongkir + hargaBayar - voucher;

                angkaRp = jumlahHarga.ToString("C", cultureInfo);
                _total_pembayaran1.Text = angkaRp;


                _total_pembayaran2.Text = angkaRp;
            }
            else
            {
                // Below three boxes the discount rows are hidden and the total is shipping plus
                // the full price minus the voucher, e.g. 20000 + 150000 - 5000 = 165000.
                FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_layout_discount).Visibility = ViewStates.Gone;
                _layout_hargaAwal.Visibility = ViewStates.Gone;
                _layout_image_discount.Visibility = ViewStates.Invisible;
                decimal harga = decimal.Parse(crewMember.hrg);
                string angkaRp = harga.ToString("C", cultureInfo);
                _totalHarga.Text = angkaRp;

                decimal ongkir = decimal.Parse(crewMember.ongkir);
                angkaRp = ongkir.ToString("C", cultureInfo);
                _ongkos_kirim.Text = angkaRp;

                decimal voucher = decimal.Parse(crewMember.vocer);
                angkaRp = voucher.ToString("C", cultureInfo);
                _voucher.Text = angkaRp;

                decimal hargaBayar = decimal.Parse(crewMember.hrg);
                ongkir = decimal.Parse(crewMember.ongkir);
                voucher = decimal.Parse(crewMember.vocer);
                angkaRp = (ongkir + hargaBayar - voucher).ToString("C", cultureInfo);

                _total_pembayaran1.Text = angkaRp;
                _total_pembayaran2.Text = angkaRp;
            }

            // Handlers are attached only after the order and its lines have loaded, so the buttons
            // do nothing while the fetch is pending.
            _btnBrowse.Click += buttonBrowseClick;
            _btnUpload.Click += buttonUploadClick;

            // The camera handler is attached only when some app answers an image-capture intent.
            // The picture folder is created first because TakeAPicture writes into App._dir.
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
                _btnAmbilFoto.Click += TakeAPicture;
            }

            // A proof already sent ("Sedang diproses") turns the panels blue, disables picking and
            // uploading, and loads the stored proof image named by crewMember.bukti from the
            // server. "Lunas" does the same in green. Any other status leaves the buttons enabled.
            if (crewMember.statusPembayaran == "Sedang diproses")
            {
                _KonfirmasiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _KonfirmasiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                _btnBrowse.Enabled = false;
                _btnUpload.Enabled = false;
                _btnAmbilFoto.Enabled = false;
                _upload_teks.Text = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
                Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/dus/" + crewMember.bukti)
                     .Into(_imageView);
                _alamatFoto.Text = "";
            }
            else if (crewMember.statusPembayaran == "Lunas")
            {
                _KonfirmasiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
                _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
                _KonfirmasiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
                _btnBrowse.Enabled = false;
                _btnUpload.Enabled = false;
                _btnAmbilFoto.Enabled = false;
                _upload_teks.Text = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
                Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/dus/" + crewMember.bukti)
                     .Into(_imageView);
                _alamatFoto.Text = "";
            }
        }

        //ini untuk tombol ambil foto
        void TakeAPicture(object sender, EventArgs eventArgs)
        {
            // The camera app is told to write the full picture to a new file, named with a fresh
            // GUID, inside App._dir. App._file keeps that file so OnActivityResult can read it
            // after the camera returns.
            try
            {
                Intent intent = new Intent(MediaStore.ActionImageCapture);
                App._file = new Java.IO.File(App._dir, String.Format("myPhoto_{0}.jpg", Guid.NewGuid()));
                intent.PutExtra(MediaStore.ExtraOutput, Uri.FromFile(App._file));
                StartActivityForResult(intent, GetPhotoID);
            }
            catch (System.Exception f)
            {
                Toast.MakeText(this, "Foto yang anda ambil belum tersimpan dengan baik, silahkan ulangi dan tunggu beberapa 3-6 detik setelah anda memfoto", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Handles both picture sources. In each case, uriFotoAndr and the _alamatFoto text end up
        /// pointing at the chosen file, which is what buttonUploadClick requires.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Gallery results need non-null data because the picked item's uri arrives in
            // data.Data.
            if (requestCode == PickImageId && resultCode == Result.Ok && data != null)
            {
                Android.Net.Uri uri = data.Data;
                // the gallery gives a content uri, whose path is no file: the picture is copied into the app's cache
                var salinan = new Java.IO.File(CacheDir, "bukti_transfer." + ContentResolver.GetType(uri).Split('/')[1]);
                using (var input = ContentResolver.OpenInputStream(uri)) using (var output = System.IO.File.Create(salinan.Path)) input.CopyTo(output);
                uriFotoAndr = Uri.FromFile(salinan);
                string destinationFilepath = uriFotoAndr.Path + "_resized.png";
                // ResizeImage checks the copy's size and, when it passes, puts its path into
                // _alamatFoto. A copy over the limit leaves the path empty, so the upload is
                // refused.
                ResizeImage(uriFotoAndr.Path, destinationFilepath, 300, 450, this);
            }
            else if (requestCode == GetPhotoID && resultCode == Result.Ok)
            {
                Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri contentUri = Uri.FromFile(App._file);
                mediaScanIntent.SetData(contentUri);
                // The broadcast asks the media scanner to index the new photo so that it appears
                // in galleries.
                SendBroadcast(mediaScanIntent);
                uriFotoAndr = contentUri;
                // This path text is what buttonUploadClick checks before allowing an upload.
                _alamatFoto.Text = contentUri.Path;

                // The bitmap is only a preview; the static reference is cleared after display so
                // that it is not held past this call.
                App.bitmap = App._file.Path.LoadAndResizeBitmap(500, 500);
                if (App.bitmap != null)
                {
                    _imageView.SetImageBitmap(App.bitmap);
                    App.bitmap = null;
                }
            }

            GC.Collect();
        }
        //ini bagian untuk tombol ambil foto, pertama kali akan membuat folder
        private void CreateDirectoryForPictures()
        {
            //menuju folder penyimpanan
            App._dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "IxvoVia");
            //cek, apakah direktori tersebut ada?
            if (!App._dir.Exists())
            {
                //jika tidak maka direktori tersebut kita buat
                App._dir.Mkdirs();
            }
        }
        /// <summary>
        /// True when at least one activity with the default category can answer an image-capture
        /// intent. The result decides whether the camera button gets a handler.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            //perintah untuk mengakses camera
            var availableActivities = PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }
        //ini akhir dari bagian ambil foto

        //ini untuk memberikan action terhadap action bar, dimana untuk memberikan action backnya
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The action-bar home arrow closes this screen; other items go to the base handling.
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Opens InternetReconnect with the given screen name in its "activity" extra, then closes
        /// this screen.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            Intent intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", namaActivity);
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Clears any earlier selection before opening the picker, so cancelling leaves no path and
        /// the upload stays blocked. It also replaces this activity's Intent property with the
        /// picker intent, so the "index" extra can no longer be read from it afterwards.
        /// </summary>
        private void buttonBrowseClick(object sender, EventArgs eventArgs)
        {
            _alamatFoto.Text = null;
            _imageView.SetImageBitmap(null);
            //intent untuk mengakses galeri
            Intent = new Intent();
            Intent.SetType("image/*");
            Intent.SetAction(Intent.ActionGetContent);
            //menampilkan galeri
            StartActivityForResult(Intent.CreateChooser(Intent, "Pilih Gambar"), PickImageId);
        }

        //ini adalah perintah upload dari _btnUpload
        private async void buttonUploadClick(object sender, EventArgs eventArgs)
        {
            // An upload needs a path that contains '/'. Messages written into _alamatFoto after a
            // failed upload block it again unless they contain a slash.
            if (_alamatFoto.Text == "" || _alamatFoto.Text == null || !(_alamatFoto.Text.Contains("/")))
            {
                Toast.MakeText(mContext, "Silahkan pilih foto bukti transfer terlebih dahulu!", ToastLength.Long).Show();
            }
            else
            {

                // The progress thread starts before any network call. The three picture buttons
                // are disabled so that a second upload cannot start while this one runs.
                ThreadStart starter = DoWork;
                Thread myThread = new Thread(starter);
                myThread.Start();
                uploadProcess = 0;
                _btnBrowse.Enabled = false;
                _btnUpload.Enabled = false;
                _btnAmbilFoto.Enabled = false;

                //coding untuk memastikan bahwa information username dan password cocok pada server

                string paramInicialToken = ap.getHashP() + "<APP_SALT>";
                // The stored hash with a fixed suffix, MD5-hashed, authenticates the request for
                // an upload token.
                String paramValueToken = MD5Hash(paramInicialToken);

                //output
                string tokennya = "";
                //untuk link token
                string requestTokenUpload = "https://www.shoestore.example/lanrono_2/api.php/request_token_upload/login_telrizo_mobile/" + ap.getNamaUser() + "/" + paramValueToken;
                try
                {
                    // The token from the first reply is salted and hashed again before being sent
                    // back in the verification URL. A failed request or an unparsable reply jumps
                    // to the outer catch.
                    string string_token = Newtonsoft.Json.JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(requestTokenUpload)).token;
                    tokennya = string_token + "<APP_SALT>";
                    tokennya = MD5Hash(tokennya);

                    // The username goes through four MD5 rounds, with a fixed suffix appended
                    // before each round after the first, and ends as 32 lowercase hex characters.
                    string username = ap.getNamaUser();

                    //menghash username
                    username = MD5Hash(username);
                    username = username + "<VERIFY_SALT>";
                    username = MD5Hash(username);
                    username = username + "<NAME_SALT>";
                    username = MD5Hash(username);
                    username = username + "<APP_SALT>";
                    username = MD5Hash(username);

                    //menacak username & token
                    string awalan = "e058";
                    // kunciUser is built from a 4-character prefix, 8 random characters, "17", the
                    // 32-character username hash, "dd" and 8 more random characters: 4 + 8 + 2 +
                    // 32 + 2 + 8 = 56 characters.
                    string acakAwal = randomKey(8, true);
                    string tengah = "17";
                    string sisipan = "dd";
                    string acakAkhir = randomKey(8, true);


                    //menngabungkan semuanya jadi satu
                    string kunciUser = awalan + acakAwal + tengah + username + sisipan + acakAkhir;

                    //ini yang diakses di SERVER
                    AmbilKeterangan keteranganVerifikasi = new AmbilKeterangan();
                    // The server checks the user key and the token together. Only a status of "1"
                    // lets the upload go ahead; any other status shows the server's keterangan
                    // text.
                    string urlCekToken = "https://www.shoestore.example/lanrono_2/api.php/cekTokenUpload/namaterserah/" + kunciUser + "/" + tokennya + "/ini_mobile";
                    try
                    {
                        keteranganVerifikasi = Newtonsoft.Json.JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(urlCekToken));
                        if (keteranganVerifikasi.status == "1")
                        {
                            //upload
                            IRestResponse response = null;
                            try
                            {
                                RestClient _client = new RestClient("https://www.shoestore.example/post_image_dus.php");

                                //membuat request dengan method POST
                                RestRequest _request = new RestRequest("post_image.php", RestSharp.Method.POST);

                                //response disimpan di responNYA
                                _request.AddParameter("userNAME", ap.getNamaUser());
                                // The post carries the user name, order code and courier as form
                                // fields, and the picture at uriFotoAndr.Path as the "file" part,
                                // declared as image/pjpeg whatever its real format.
                                _request.AddParameter("kodeA", kodeA);
                                _request.AddParameter("kargo", kargo);
                                _request.AddFile("file", uriFotoAndr.Path, "image/pjpeg");
                                response = await _client.ExecuteTaskAsync(_request);
                                responNYA = response.Content;
                                // Setting 100 once the reply is in makes the progress thread stop
                                // climbing and show 100%.
                                uploadProcess = 100;
                            }
                            catch (WebException ex)
                            {
                                Toast.MakeText(this, ((HttpWebResponse)(ex.Response)).StatusCode.ToString() +
                                    ", desc : " + ((HttpWebResponse)(ex.Response)).StatusDescription, ToastLength.Long).Show();
                            }
                            finally
                            {
                                // The finally block classifies the reply text. The size-limit and
                                // extension messages re-enable the buttons and show the message in
                                // _alamatFoto. A missing, unsuccessful or empty reply re-enables
                                // the buttons and is replaced by a connection message. Any other
                                // reply counts as success, turns the panels blue and shows the
                                // sent picture. The resulting text is always shown in a toast.
                                uploadProcess = 100;
                                if (responNYA.Contains("kurang dari sama dengan 2Mb"))
                                {
                                    _btnBrowse.Enabled = true;
                                    _btnUpload.Enabled = true;
                                    _btnAmbilFoto.Enabled = true;
                                    _alamatFoto.Text = responNYA;
                                    AndroidHUD.AndHUD.Shared.Dismiss(this);
                                }
                                else if (responNYA.Contains("Ekstensi file hanya boleh JPG, JPEG, PNG"))
                                {
                                    _btnBrowse.Enabled = true;
                                    _btnUpload.Enabled = true;
                                    _btnAmbilFoto.Enabled = true;
                                    _alamatFoto.Text = responNYA;
                                    AndroidHUD.AndHUD.Shared.Dismiss(this);
                                }
                                else if (response == null || !response.IsSuccessful || responNYA == "")
                                {
                                    _btnBrowse.Enabled = true;
                                    _btnUpload.Enabled = true;
                                    _btnAmbilFoto.Enabled = true;
                                    responNYA = "Koneksi terputus saat upload, silahkan coba lagi";
                                }
                                else
                                {
                                    // Success mirrors the "Sedang diproses" styling from OnCreate
                                    // and leaves the picture buttons disabled.
                                    _KonfirmasiPembelian_list_notabg.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                                    _tempat_bukti_transfer.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                                    _KonfirmasiPembelian_total_harga.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219));
                                    _upload_teks.Text = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
                                    _imageView.SetImageURI(uriFotoAndr);
                                    _alamatFoto.Text = "";
                                    AndroidHUD.AndHUD.Shared.Dismiss(this);
                                }
                                Toast.MakeText(this, responNYA, ToastLength.Long).Show();
                                AndroidHUD.AndHUD.Shared.Dismiss(this);
                            }
                        }
                        else
                        {
                            // Verification was refused: the overlay is hidden, progress is reset
                            // and the buttons are enabled again.
                            AndroidHUD.AndHUD.Shared.Dismiss(this);
                            uploadProcess = 0;
                            _btnBrowse.Enabled = true;
                            _btnUpload.Enabled = true;
                            _btnAmbilFoto.Enabled = true;
                            Toast.MakeText(mContext, keteranganVerifikasi.keterangan, ToastLength.Long).Show();
                        }
                    }
                    catch
                    {
                        // Any exception during verification or upload ends here; the last reply
                        // text is copied into _alamatFoto.
                        AndroidHUD.AndHUD.Shared.Dismiss(this);
                        uploadProcess = 0;
                        _btnBrowse.Enabled = true;
                        _btnUpload.Enabled = true;
                        _btnAmbilFoto.Enabled = true;
                        string failTeks = "Koneksi terputus saat upload, silahkan coba lagi";
                        Toast.MakeText(this, failTeks, ToastLength.Short).Show();
                        _alamatFoto.Text = responNYA;

                        AndroidHUD.AndHUD.Shared.Dismiss(null);
                    }

                    // Stops the progress thread once verification and upload are done, whatever
                    // the outcome.
                    myThread.Abort();

                }
                catch
                {
                    // Reached when the token request or its parsing fails; the progress thread is
                    // stopped before the screen is reset.
                    myThread.Abort();
                    AndroidHUD.AndHUD.Shared.Dismiss(this);
                    uploadProcess = 0;
                    _btnBrowse.Enabled = true;
                    _btnUpload.Enabled = true;
                    _btnAmbilFoto.Enabled = true;
                    string failTeks = "Koneksi terputus saat upload, silahkan coba lagi";
                    Toast.MakeText(this, failTeks, ToastLength.Short).Show();
                    _alamatFoto.Text = responNYA;
                }
            }
        }

        /// <summary>
        /// Simulates upload progress on its own thread. Every 2 seconds it adds a random 0 to 9 to
        /// uploadProcess, capped at 100, and shows the overlay again with the current percentage.
        /// The figure follows elapsed time, not bytes sent. The loop never ends by itself;
        /// buttonUploadClick stops it with Abort.
        /// </summary>
        public void DoWork()
        {
            while ( true)
            {
                int lama = uploadProcess; // the UI thread may set it meanwhile: it is only changed if still this value
                if (uploadProcess < 100)
                {
                    System.Random random = new System.Random();
                    // Next(0, 10) excludes 10, so each step adds 0 to 9 percent.
                    int tambahan = random.Next(0, 10);
                    // CompareExchange writes only when uploadProcess still equals lama, so a value
                    // the UI thread set in the meantime (0 or 100) is not overwritten. For
                    // example, lama 40 with tambahan 7 stores 47, while lama 95 with tambahan 7
                    // stores the cap of 100.
                    if (lama + tambahan >= 100)
                        {
                            Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                        }
                    else
                    {
                        Interlocked.CompareExchange(ref uploadProcess, lama + tambahan, lama);
                    }
                    
                    AndroidHUD.AndHUD.Shared.Show(this, 
                            "Uploading..."+uploadProcess+"%", 
                            uploadProcess, 
                            AndroidHUD.MaskType.Black, 
                            default(TimeSpan?), 
                            null, true);
                    System.Threading.Thread.Sleep(2000);
                }
                else if (uploadProcess >= 100)
                {
                    Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                    AndroidHUD.AndHUD.Shared.Show(this,
                            "Uploading..." + uploadProcess + "%",
                            uploadProcess,
                            AndroidHUD.MaskType.Black,
                            default(TimeSpan?),
                            null, true);                    
                    System.Threading.Thread.Sleep(2000);
                }
            }

        }

        /// <summary>
        /// Returns the MD5 digest of the text's ASCII bytes as 32 lowercase hex digits, two per
        /// byte ("x2" turns 10 into "0a"). Characters outside ASCII are encoded as '?' before
        /// hashing, so different non-ASCII names can hash alike.
        /// </summary>
        public static string MD5Hash(string text)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            md5.ComputeHash(Encoding.ASCII.GetBytes(text));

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
        /// POSTs an empty body to the URL and returns the whole reply as a string. A non-success
        /// HTTP status makes GetResponseAsync throw a WebException, which is rethrown to the
        /// caller.
        /// </summary>
        private async System.Threading.Tasks.Task<string> FetchUserAsync(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";
                using (var response = await request.GetResponseAsync())
                {
                    using (var streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        return streamReader.ReadToEnd();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each character is chosen by a coin flip on random.Next(100). An even result gives a
        /// digit from Next(0, 9), which excludes 9, so only 0 to 8 appear. An odd result gives 65
        /// plus floor(26 × NextDouble()), which is a letter from 'A' to 'Z'. With lowerCase the
        /// letters are lowered.
        /// </summary>
        public static string randomKey(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            char ch;
            // i runs from 1 to size inclusive, so exactly size characters are appended; a size of
            // 0 or less gives an empty string.
            for (int i = 1; i < size + 1; i++)
            {
                if (random.Next(100) % 2 == 0)
                {
                    ch = random.Next(0, 9).ToString()[0];
                    builder.Append(ch);
                }
                else
                {
                    ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                    builder.Append(ch);
                }

            }
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }
        
        /// <summary>
        /// Only the source file's size is checked. A file over 1200000 bytes shows a toast and
        /// clears _alamatFoto; otherwise _alamatFoto gets the source path. For example, a
        /// 1,500,000-byte copy is refused and an 800,000-byte one is accepted. The overlay is shown
        /// during the check and dismissed on both paths.
        /// </summary>
        public void ResizeImage(string sourceFile, string targetFile,
             float maxWidth, float maxHeight, Android.Content.Context mcontex)
        {
            AndroidHUD.AndHUD.Shared.Show(mcontex,
                            "menyiapkan data...",
                            -1,
                            AndroidHUD.MaskType.Black,
                            default(TimeSpan?),
                            null, true);
            long lengthFoto = new FileInfo(sourceFile).Length;
            if (lengthFoto > 1200000) {
                Toast.MakeText(mcontex, "Foto yang anda pilih lebih dari 1Mb.", ToastLength.Long).Show();
                _alamatFoto.Text = "";
                AndroidHUD.AndHUD.Shared.Dismiss(mcontex);
                return;
            }
            AndroidHUD.AndHUD.Shared.Dismiss(mcontex);
            _alamatFoto.Text = sourceFile;
        }
    }

    /// <summary>
    /// App-wide holder of the shown order's item lines; each opening of the detail screen
    /// overwrites it.
    /// </summary>
    internal static class BagiDataAmbilNotaKP_dus
    {
        public static List<Ambil_Nota_CrewMember_dus> AmbilNota_konfirmasiPembelian { get; set; }
    }
}
