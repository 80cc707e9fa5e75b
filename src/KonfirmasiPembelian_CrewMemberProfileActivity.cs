/*
 * Shows one purchase order picked by index from a shared list, loads its line items from the
 * server into a list, shows its prices in rupiah, and lets the member attach a transfer-proof
 * picture from the gallery or camera and upload it. OnCreate fills the screen and wires the
 * buttons, and OnActivityResult stores the chosen picture in uriFotoAndr and its path in
 * _alamatFoto. buttonUploadClick checks that path, gets a token, sends MD5 digests of the token
 * and user name for verification, and only then posts the file. During the upload DoWork runs on a
 * second thread and shows a simulated percentage from uploadProcess, a field both threads change.
 * The static App class keeps the camera file and folder from the moment the camera starts until
 * its result is handled.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using System.Net.Http;
using Android.Widget;
using RestSharp;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using System.Diagnostics;
using Java.IO;
using Android;
using AndroidHUD;
using Android.Preferences;
using Android.Provider;
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Square.Picasso;

namespace RalriRa
{
    /// <summary>
    /// Holds the line items of the order on screen; OnCreate sets it and passes the same list to
    /// the adapter.
    /// </summary>
    internal static class BagiDataAmbilNotaKP
    {
        public static List<Ambil_Nota_CrewMember> AmbilNota_konfirmasiPembelian { get; set; }
    }
    [Activity(Label = "Konfirmasi Pembelian", ScreenOrientation = ScreenOrientation.Portrait)]
    public class KonfirmasiPembelian_CrewMemberProfileActivity : Activity
    {
        /// <summary>
        /// Request code for the gallery chooser; it must differ from GetPhotoID so OnActivityResult
        /// can tell the two results apart.
        /// </summary>
        public static readonly int PickImageId = 1000;
        public static readonly int GetPhotoID = 1500;

        RecyclerView _recyclerView;
        RecyclerView.LayoutManager _layoutManager;
        KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2 _adapter;
        TextView _nomorNota, _nama, _alamat, _provinsi, _kota, _kodepos, _noTelepon, _kurir, _jenis_pengiriman, _totalHarga, _jumlahSepatu, _ongkos_kirim, _voucher, _total_pembayaran1, _total_pembayaran2,_upload_teks;
        LinearLayout _KonfirmasiPembelian_list_notabg, _tempat_bukti_transfer, _KonfirmasiPembelian_total_harga;
        Button _btnUpload, _btnBrowse, _btnAmbilFoto;
        TextView _alamatFoto;
        /// <summary>
        /// File uri of the chosen or captured picture, set only in OnActivityResult; its Path is
        /// the file the upload sends.
        /// </summary>
        Android.Net.Uri uriFotoAndr;
        /// <summary>
        /// Body of the last upload response. It starts empty so the Contains checks in the upload's
        /// finally block can run even when no response arrived.
        /// </summary>
        String responNYA = "";
        Context mContext = Application.Context;
        /// <summary>
        /// Upload percentage from 0 to 100, shared by the UI thread and DoWork; 100 means the
        /// upload request has returned.
        /// </summary>
        int uploadProcess = 0;
        AppPreferences ap;
        ProgressDialog _progressDialog;
        /// <summary>
        /// Order code and courier copied from the order in OnCreate and sent as form fields with
        /// the picture.
        /// </summary>
        String kodeA = "";
        String kargo = "";
        /// <summary>
        /// The spinner is shown before the layout is set and closed only after the order's items
        /// come back from the server.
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
            SetContentView(Resource.Layout.KonfirmasiPembelian_CrewMemberProfile);
            _nomorNota = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_nota);
            _nama = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_nama);
            _alamat = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_alamat);
            _kota = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_kota);
            _provinsi = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_provinsi);
            _noTelepon = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_noHp);
            _kodepos = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_kodepos);
            _kurir = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_kurir);
            _jenis_pengiriman = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_jenisPengiriman);
            _totalHarga = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_totalharga);
            _jumlahSepatu = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_jumlahsepatu);
            _ongkos_kirim = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_ongkoskirim);
            _voucher = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_voucher);
            _total_pembayaran1 = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_totalharga0);
            _total_pembayaran2 = FindViewById<TextView>(Resource.Id.konfirmasiPembelian_totalharga1);
            _KonfirmasiPembelian_list_notabg = FindViewById<LinearLayout>(Resource.Id.KonfirmasiPembelian_list_notabg);
            _imageView = FindViewById<ImageView>(Resource.Id.imgview3);
            _btnUpload = FindViewById<Button>(Resource.Id.btnUpload2);
            _btnBrowse = FindViewById<Button>(Resource.Id.btnBrowse);
            _btnAmbilFoto = FindViewById<Button>(Resource.Id.btnAmbilFoto);
            _alamatFoto = FindViewById<TextView>(Resource.Id.tvAlamatFoto2);
            _upload_teks = FindViewById<TextView>(Resource.Id.teks_hak_akses2);
            _tempat_bukti_transfer = FindViewById<LinearLayout>(Resource.Id.Konfirmasi_Pembelian_Bukti_Transfer);
            _KonfirmasiPembelian_total_harga = FindViewById<LinearLayout>(Resource.Id.Konfirmasi_Pembelian_Total_Harga);
            // The extra defaults to -1, so with no index the method stops here, before any field
            // is filled or any button is wired.
            int index = Intent.GetIntExtra("index", -1);
            if (index < 0)
            { return; }
            // The index points into BagiData2.CrewManifest, so that list must still hold the entry
            // that opened this screen.
            KonfirmasiPembelian_CrewMember crewMember = BagiData2.CrewManifest[index];

            _layoutManager = new LinearLayoutManager(this);
            try
            {
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.list_konfirmasiPembelian_akun);
                _recyclerView.SetLayoutManager(_layoutManager);

            }
            catch
            {
            }
            // Awaited, so everything below runs only after the items for this order code have been
            // fetched.
            BagiDataAmbilNotaKP.AmbilNota_konfirmasiPembelian = await KonfirmasiPembelian_CrewManifest2.GetAllCrewAsync(crewMember.kodea);

            _adapter = new KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2(BagiDataAmbilNotaKP.AmbilNota_konfirmasiPembelian, Resources);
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
            _jumlahSepatu.Text = "Ongkos Kirim (" + crewMember.banyakSepatu + " Pasang)";
            // The amounts arrive as strings and are parsed with the invariant culture, so they
            // must use a dot as the decimal mark; a comma would throw FormatException. They are
            // then formatted as id-ID currency, with an Rp symbol and dot thousand separators.
            CultureInfo cultureInfo = new CultureInfo("id-ID");
            decimal harga = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            string angkaRp = harga.ToString("C", cultureInfo);
            _totalHarga.Text = angkaRp;
            decimal ongkir = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
            angkaRp = ongkir.ToString("C", cultureInfo);
            _ongkos_kirim.Text = angkaRp;
            decimal vocer = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
            angkaRp = vocer.ToString("C", cultureInfo);
            _voucher.Text = angkaRp;

            // Grand total is price plus shipping minus voucher, for example 300000 + 20000 - 10000
            // = 310000, shown in both total fields.
            decimal total = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            ongkir = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
            vocer = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
            angkaRp = (ongkir + total - vocer).ToString("C", cultureInfo);
            _total_pembayaran1.Text = angkaRp;
            _total_pembayaran2.Text = angkaRp;

            _btnBrowse.Click += new EventHandler(buttonBrowseClick);
            _btnUpload.Click += new EventHandler(buttonUploadClick);
            // The camera button is wired only if some app can handle image capture; otherwise
            // clicking it does nothing.
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
                _btnAmbilFoto.Click += new EventHandler(TakeAPicture);
            }
            // "Sedang diproses" colours the panels blue and "Lunas" green. Both turn off all three
            // buttons and load the proof already stored on the server by its file name, while any
            // other status leaves uploading open.
            if (crewMember.statusPembayaran == "Sedang diproses")
            {
                _KonfirmasiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _KonfirmasiPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _btnBrowse.Enabled = false;
                _btnUpload.Enabled = false;
                _btnAmbilFoto.Enabled = false;
                _upload_teks.Text = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
                Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/" + crewMember.bukti).Into(_imageView);
                _alamatFoto.Text = "";
            }
            else if (crewMember.statusPembayaran == "Lunas")
            {
                _KonfirmasiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _KonfirmasiPembelian_total_harga.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _btnBrowse.Enabled = false;
                _btnUpload.Enabled = false;
                _btnAmbilFoto.Enabled = false;
                _upload_teks.Text = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
                Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/" + crewMember.bukti).Into(_imageView);
                _alamatFoto.Text = "";
            }
        }
        /// <summary>
        /// The photo gets a GUID file name inside App._dir, which CreateDirectoryForPictures must
        /// have set. Its file uri goes in as the output extra so the camera app writes there, and
        /// App._file is kept static so OnActivityResult can find the same file.
        /// </summary>
        void TakeAPicture(object sender, EventArgs eventArgs)
        {
            try
            {
                Intent intent = new Intent(MediaStore.ActionImageCapture);
                App._file = new Java.IO.File(App._dir, string.Format("myPhoto_{0}.jpg", System.Guid.NewGuid()));
                intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
                StartActivityForResult(intent, GetPhotoID);
            }
            catch(Exception e)
            {
                Toast.MakeText(this, "Foto yang anda ambil belum tersimpan dengan baik, silahkan ulangi dan tunggu beberapa 3-6 detik setelah anda memfoto", ToastLength.Long).Show();
            }

        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == PickImageId)
            {
                if ((resultCode == Result.Ok) && (data != null))
                {
                    Android.Net.Uri uri = data.Data;
                    // the gallery gives a content uri, whose path is no file: the picture is copied into the app's cache
                    var salinan = new Java.IO.File(CacheDir, "bukti_transfer." + ContentResolver.GetType(uri).Split('/')[1]);
                    using (var input = ContentResolver.OpenInputStream(uri)) using (var output = System.IO.File.Create(salinan.Path)) input.CopyTo(output);
                    uriFotoAndr = Android.Net.Uri.FromFile(salinan);
                    String targetFile = uriFotoAndr.Path + "_resized.png";
                    // ResizeImage checks the copy's byte size and, if it is accepted, puts the
                    // path into _alamatFoto, which the upload button needs.
                    ResizeImage(uriFotoAndr.Path, targetFile, 300, 450, this);
                }
            }
            else if (requestCode == GetPhotoID)
            {
                if (resultCode == Result.Ok)
                {
                    // The broadcast asks the media scanner to index the new photo so it appears in
                    // the gallery.
                    Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                    var contentUri = Android.Net.Uri.FromFile(App._file);
                    mediaScanIntent.SetData(contentUri);
                    this.SendBroadcast(mediaScanIntent);
                    uriFotoAndr = contentUri;
                    // Showing the path here also meets the upload button's check, which needs a
                    // non-empty path with a '/'.
                    _alamatFoto.Text = contentUri.Path;
                    // Decodes a scaled-down copy for the preview only; the full file stays on disk
                    // for the upload, and the static reference is cleared once the image view
                    // holds the bitmap.
                    App.bitmap = BitmapHelpers.LoadAndResizeBitmap(App._file.Path, 500, 500);
                    if (App.bitmap != null)
                    {
                        _imageView.SetImageBitmap(App.bitmap);
                        App.bitmap = null;
                    }

                }
            }
            // Forces a collection so that bitmaps decoded for the preview and no longer referenced
            // can be reclaimed.
            GC.Collect();
        }
        private void CreateDirectoryForPictures()
        {
            // The folder lies under the shared public Pictures directory, and Mkdirs also creates
            // any missing parent folders.
            App._dir = new Java.IO.File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), "IxvoVia");
            if (!App._dir.Exists())
            {
                App._dir.Mkdirs();
            }
        }
        /// <summary>
        /// MatchDefaultOnly counts only activities that accept implicit intents, which are the ones
        /// StartActivityForResult can reach.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities =
                this.PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }
        /// <summary>
        /// Static fields live for the whole process, so the camera file survives between starting
        /// the capture and receiving its result.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                this.Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Opens InternetReconnect, passing the given activity name as the "activity" extra, and
        /// closes this screen.
        /// </summary>
        public void internetRecon(String x)
        {
            Intent myIntent = new Intent(this, typeof(InternetReconnect));
            myIntent.PutExtra("activity", x);
            this.StartActivity(myIntent);
            this.Finish();
        }

        class TimerExampleState
        {
            public int counter;
            public System.Threading.Timer tmr;
        }

        /// <summary>
        /// Clears the old path and preview first, so upload is blocked until the chooser returns a
        /// new picture.
        /// </summary>
        private void buttonBrowseClick(object sender, EventArgs eventArgs)
        {
            _alamatFoto.Text = null;
            _imageView.SetImageBitmap(null);
            Intent = new Intent();
            Intent.SetType("image/*");
            Intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(Intent.CreateChooser(Intent, "Pilih Gambar"), PickImageId);
        }
        /// <summary>
        /// Runs in three stages: a token request, a verification request, then the multipart
        /// upload. Each failure path turns the buttons back on, and both the inner and the outer
        /// try end by aborting the progress thread.
        /// </summary>
        private async void buttonUploadClick(object sender, EventArgs eventArgs)
        {
            //cek file

            if (_alamatFoto.Text == "" || _alamatFoto.Text == null || _alamatFoto.Text.Contains("/") == false)
            {
                // The error messages written into _alamatFoto below contain no '/', so after such
                // an error a new picture has to be chosen before another upload.
                Toast.MakeText(mContext, "Silahkan pilih foto bukti transfer terlebih dahulu!", ToastLength.Long).Show();
                return;
            }
            // The progress thread starts before any network call and runs until one of the Abort
            // calls below stops it.
            ThreadStart starter = DoWork;
            Thread myThread = new Thread(starter);
            myThread.Start();
            // Resets the counter so each upload's progress display starts from zero.
            uploadProcess = 0;
            _btnBrowse.Enabled = false;
            _btnUpload.Enabled = false;
            _btnAmbilFoto.Enabled = false;
            //cek token
            String md5 = ap.getHashP() + "APP_SALT_PLACEHOLDER";
            md5 = MD5Hash(md5);
            String token = "";
            String url = "https://www.shoestore.example/lanrono_2/api.php/request_token_upload/login_telrizo_mobile/" + ap.getNamaUser() + "/" + md5;
            try
            {
                // Any failure in this request or in parsing its JSON goes to the outer catch.
                RequestToken requestToken = JsonConvert.DeserializeObject<RequestToken>(await FetchUserAsync(url));
                token = requestToken.token + "APP_SALT_PLACEHOLDER";
                token = MD5Hash(token);
                // The user name goes through four MD5 rounds, and each later round hashes the
                // previous hex digest with another fixed string appended.
                string username = ap.getNamaUser();
                username = MD5Hash(username);
                username = username + "VERIFICATION_SALT_PLACEHOLDER";
                username = MD5Hash(username);
                username = username + "USER_SALT_PLACEHOLDER";
                username = MD5Hash(username);
                username = username + "APP_SALT_PLACEHOLDER";
                username = MD5Hash(username);
                String bagianHURUF_A_ENKRIP = "e058";
                // Two random 8-character keys sit around the digest between fixed fragments,
                // giving 4 + 8 + 2 + 32 + 2 + 8 = 56 characters.
                String bagianKEY_A_ENKRIP = randomKey(8, true);
                String bagianHURUF_B_ENKRIP = "17";
                String bagianHURUF_C_ENKRIP = "dd";
                String bagianKEY_B_ENKRIP = randomKey(8, true);
                //untuk pengiriman
                String username_ENKRIP = bagianHURUF_A_ENKRIP + bagianKEY_A_ENKRIP + bagianHURUF_B_ENKRIP + username + bagianHURUF_C_ENKRIP + bagianKEY_B_ENKRIP;

                AmbilKeterangan keteranganVerifikasi = new AmbilKeterangan();
                // The server returns status "1" to allow the upload; any other status shows its
                // keterangan text instead.
                url = "https://www.shoestore.example/lanrono_2/api.php/cekTokenUpload/cektokenUpload/" + username_ENKRIP + "/" + token + "/" + "ini_mobile";
                try
                {
                    String json = await FetchUserAsync(url);

                    keteranganVerifikasi = JsonConvert.DeserializeObject<AmbilKeterangan>(json);
                    if (keteranganVerifikasi.status == "1")
                    {
                        IRestResponse response = null;
                        try
                        {
                            var client = new RestClient("https://www.shoestore.example/post_image.php");
                            var request = new RestRequest("post_image.php", Method.POST);
                            // The multipart form carries the user name, order code, courier and
                            // the picture file under the field "file".
                            request.AddParameter("userNAME", ap.getNamaUser());
                            request.AddParameter("kodeA", kodeA);
                            request.AddParameter("kargo", kargo);
                            request.AddFile("file", uriFotoAndr.Path, "image/pjpeg");

                            response = await client.ExecuteTaskAsync(request);
                            responNYA = response.Content;
                            // Setting 100 makes DoWork show 100% on its next two-second tick.
                            uploadProcess = 100;
                        }
                        catch (WebException ex)
                        {
                            // Only WebException is caught here; any other exception skips to the
                            // catch around the verification request, after the finally block has
                            // run.
                            HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
                            Toast.MakeText(this, errorResponse.StatusCode.ToString() + ", desc : " + errorResponse.StatusDescription, ToastLength.Long).Show();
                        }
                        finally
                        {
                            // Runs after success or after a WebException and sorts the result by
                            // the response text.
                            uploadProcess = 100;
                            // For the server's size and file-type messages, the buttons come back
                            // on and the message goes into the path text, which also blocks a
                            // second upload until a new pick.
                            if (responNYA.Contains("kurang dari sama dengan 2Mb")==true)
                            {
                                _btnBrowse.Enabled = true;
                                _btnUpload.Enabled = true;
                                _btnAmbilFoto.Enabled = true;
                                _alamatFoto.Text = responNYA;
                                AndHUD.Shared.Dismiss(this);
                            }
                            else if (responNYA.Contains("Ekstensi file hanya boleh JPG, JPEG, PNG") == true)
                            {
                                _btnBrowse.Enabled = true;
                                _btnUpload.Enabled = true;
                                _btnAmbilFoto.Enabled = true;
                                _alamatFoto.Text = responNYA;
                                AndHUD.Shared.Dismiss(this);
                            }
                            else if (response == null || !response.IsSuccessful || responNYA == "")
                            {
                                _btnBrowse.Enabled = true;
                                _btnUpload.Enabled = true;
                                _btnAmbilFoto.Enabled = true;
                                responNYA = "Koneksi terputus saat upload, silahkan coba lagi";
                            }
                            else {
                                // On success the panels turn blue as for "Sedang diproses" and the
                                // local picture is shown. The path is cleared, and the buttons
                                // stay off.
                                _KonfirmasiPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));
                                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(52, 152, 219));
                                _KonfirmasiPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));
                                _upload_teks.Text = "Silahkan tunggu 1-3 hari (jam kerja) untuk proses verifikasi bukti transfer";
                                _imageView.SetImageURI(uriFotoAndr);
                                _alamatFoto.Text = "";
                                AndHUD.Shared.Dismiss(this);
                            }
                            // The toast always shows responNYA, whether it holds the server's text
                            // or the replaced connection message.
                            Toast.MakeText(this, responNYA, ToastLength.Long).Show();
                            AndHUD.Shared.Dismiss(this);
                        }
                    }
                    else
                    {
                        // Verification was refused, so the file is never sent and the counter goes
                        // back to zero.
                        AndHUD.Shared.Dismiss(this);
                        uploadProcess = 0;
                        _btnBrowse.Enabled = true;
                        _btnUpload.Enabled = true;
                        _btnAmbilFoto.Enabled = true;
                        Toast.MakeText(mContext, keteranganVerifikasi.keterangan, ToastLength.Long).Show();
                    }
                }
                catch
                {
                    // Catches failures of the verification request or its JSON, and any
                    // non-WebException from the upload block.
                    AndHUD.Shared.Dismiss(this);
                    uploadProcess = 0;
                    _btnBrowse.Enabled = true;
                    _btnUpload.Enabled = true;
                    _btnAmbilFoto.Enabled = true;
                    String message = "Koneksi terputus saat upload, silahkan coba lagi";
                    var toast = Toast.MakeText(this, message, ToastLength.Short);
                    toast.Show();
                    _alamatFoto.Text = responNYA;
                    AndHUD.Shared.Dismiss();
                }


                // Stops the endless progress loop once the verification and upload stages have
                // finished, whatever their result.
                myThread.Abort();
            }
            catch
            {
                // Reached when the token request, its parsing or the hashing fails; the progress
                // thread is stopped first.
                myThread.Abort();
                AndHUD.Shared.Dismiss(this);
                uploadProcess = 0;
                _btnBrowse.Enabled = true;
                _btnUpload.Enabled = true;
                _btnAmbilFoto.Enabled = true;
                String message = "Koneksi terputus saat upload, silahkan coba lagi";
                var toast = Toast.MakeText(this, message, ToastLength.Short);
                toast.Show();
                _alamatFoto.Text = responNYA;
            }
        }
        /// <summary>
        /// Every two seconds it reads uploadProcess and adds a random 0–9, capped at 100, so 95 + 7
        /// gives 100. CompareExchange writes only if the value is unchanged, so a 100 set by the UI
        /// thread meanwhile is never lowered. At 100 it keeps showing 100% until it is aborted.
        /// </summary>
        public void DoWork()
        {
            while (true)
            {
                int lama = uploadProcess; // the UI thread may set it meanwhile: it is only changed if still this value
                if (uploadProcess < 100)
                {
                    // A new Random is created on each pass of the loop.
                    Random random = new Random();
                    int tambahan = random.Next(0, 10);
                    if (lama + tambahan >= 100)
                    {
                        Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                    }
                    else
                    {
                        Interlocked.CompareExchange(ref uploadProcess, lama + tambahan, lama);
                    }
                    AndHUD.Shared.Show(this, "Uploading..." + uploadProcess + "%", uploadProcess, MaskType.Black);
                    System.Threading.Thread.Sleep(2000);
                }
                else
                {
                    if (uploadProcess >= 100)
                    {
                        Interlocked.CompareExchange(ref uploadProcess, 100, lama);
                        AndHUD.Shared.Show(this, "Uploading..." + uploadProcess + "%", uploadProcess, MaskType.Black);
                        System.Threading.Thread.Sleep(2000);
                    }
                }
            }
        }
        /// <summary>
        /// Checks only the byte size against 1,200,000. A 1,500,000-byte file is rejected and its
        /// path cleared, while an 800,000-byte file has its path accepted for upload.
        /// </summary>
        public void ResizeImage(string sourceFile, string targetFile, float maxWidth, float maxHeight, Android.Content.Context mcontex)
        {
            AndHUD.Shared.Show(mcontex, "menyiapkan data...", -1, MaskType.Black);

            var sourceImage = new FileInfo(sourceFile);
            long imageFileLength = sourceImage.Length;
            if (imageFileLength > 1200000)
            {
                Toast.MakeText(mcontex, "Foto yang anda pilih lebih dari 1Mb.", ToastLength.Long).Show();
                _alamatFoto.Text = "";
                AndHUD.Shared.Dismiss(mcontex);
            }
            else {
                AndHUD.Shared.Dismiss(mcontex);
                _alamatFoto.Text = sourceFile;
            }
        }
        /// <summary>
        /// Text is encoded as ASCII, so any non-ASCII character hashes as '?'. The 16 digest bytes
        /// become 32 lowercase hex characters, so "abc" gives 900150983cd24fb0d6963f7d28e17f72.
        /// </summary>
        public static String MD5Hash(String text)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            x.ComputeHash(ASCIIEncoding.ASCII.GetBytes(text));
            byte[] bs = x.Hash;
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs)
            {
                s.Append(b.ToString("x2").ToLower());
            }
            return s.ToString();
        }
        /// <summary>
        /// Sends a POST with no body and returns the whole response body as text. A non-success
        /// HTTP status makes GetResponseAsync throw WebException, and every error is rethrown to
        /// the caller.
        /// </summary>
        private async Task<String> FetchUserAsync(String url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (var sr = new StreamReader(response.GetResponseStream()))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The loop runs size times, so size 8 gives 8 characters. Each one has even odds of being
        /// a digit from Next(0, 9), which yields 0–8, or an uppercase letter from 65 + floor(26 ×
        /// r), which yields A–Z. The result is lowercased when the flag is set.
        /// </summary>
        public static string randomKey(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            char ch;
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
            {
                return builder.ToString().ToLower();
            }
            return builder.ToString();
        }
        /// <summary>
        /// Preview image for the transfer proof, set from the camera result, the upload result or
        /// the server copy.
        /// </summary>
        ImageView _imageView;
    }
    public static class BitmapHelpers
    {
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // Decoding bounds first reads only the image size without allocating pixels, so the
            // sample size can be chosen before the real decode.
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };

            BitmapFactory.DecodeFile(fileName, options);

            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                // The divisor comes from the shorter side. For a 4000×3000 photo and a 500×500
                // target, the image is landscape, so 3000 / 500 = 6, and the decoder rounds this
                // down to a power of two, 4.
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);

            return resizedBitmap;
        }
    }

}
