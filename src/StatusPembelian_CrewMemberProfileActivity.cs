/*
 * Shows one purchase note in detail: the delivery address and courier, a per-item list loaded from
 * the server, the price breakdown and total, and the uploaded transfer-proof image. The note is
 * chosen by an "index" intent extra into the shared BagiData.CrewManifest list, which must already
 * be filled. OnCreate shows a progress dialog, binds the views, awaits the item list for the
 * note's kodea, then fills the text fields and tints the panels by status. If setting up the
 * RecyclerView fails, control moves to the InternetReconnect activity, and the Up button finishes
 * this screen.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using RalriRa.Resources;
using Android.Support.V7.Widget;
using System.Net;
using System.IO;
using RestSharp;
using AndroidHUD;
using Newtonsoft.Json;
using Java.IO;
using Android.Net;
using Android.Provider;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using System.Timers;
using Android.Util;
using Java.Lang;
using Square.Picasso;
using System.Runtime;
using System.Globalization;

namespace RalriRa
{
    [Activity(Label = "Status Pembelian", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

    public class StatusPembelian_CrewMemberProfileActivity : Activity
    {
        private string responNYA = "";
        /// <summary>
        /// This is the application context rather than the activity, and it is available at field
        /// initialisation, before OnCreate runs.
        /// </summary>
        private Context mContext = Android.App.Application.Context;
        public static readonly int PickImageId = 1000;
        public static readonly int GetPhotoID = 1500;
        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private StatusPembelian_CrewMemberRecyclerViewAdapter2 _adapter;
        private TextView _nomorNota, _nama, _alamat, _provinsi, _kota, _kodepos, _noTelepon, _kurir, _jenis_pengiriman, _totalHarga, _jumlahSepatu, _ongkos_kirim, _voucher, _total_pembayaran;
        private LinearLayout _StatusPembelian_list_notabg, _StatusPembelian_total_harga;
        /// <summary>
        /// kodeA and kargo receive the note code and courier once OnCreate has read the note, and
        /// they stay empty until then.
        /// </summary>
        private string kodeA = "";
        private string kargo = "";
        private Button _btn_ubahPesanan, _btn_bayarPesanan;
        private TextView _info_keterangan;
        private TextView _total_pembayaran1, _total_pembayaran2, _upload_teks;
        private LinearLayout _tempat_bukti_transfer;
        private Android.Net.Uri uriFotoAndr;
        private int uploadProcess;
        private AppPreferences ap;
        ProgressDialog _progressDialog;
        ImageView _imageView;
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            ap = new AppPreferences(mContext);


            // The dialog appears before the layout is inflated and stays up until the item list
            // has been fetched and bound below.
            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();

            SetContentView(Resource.Layout.Statuspembelian_CrewMemberProfil);

            _nomorNota = FindViewById<TextView>(Resource.Id.StatusPembelian_no_nota);
            _nama = FindViewById<TextView>(Resource.Id.StatusPembelian_nama);
            _alamat = FindViewById<TextView>(Resource.Id.StatusPembelian_alamat);
            _kota = FindViewById<TextView>(Resource.Id.StatusPembelian_kota);
            _provinsi = FindViewById<TextView>(Resource.Id.StatusPembelian_provinsi);
            _noTelepon = FindViewById<TextView>(Resource.Id.StatusPembelian_hp);
            _kodepos = FindViewById<TextView>(Resource.Id.StatusPembelian_kodepos);
            _kurir = FindViewById<TextView>(Resource.Id.StatusPembelian_kurir);
            _jenis_pengiriman = FindViewById<TextView>(Resource.Id.StatusPembelian_paket);
            _totalHarga = FindViewById<TextView>(Resource.Id.StatusPembelian_totalHarga);
            _jumlahSepatu = FindViewById<TextView>(Resource.Id.StatusPembelian_jumlahSepatu);
            _ongkos_kirim = FindViewById<TextView>(Resource.Id.StatusPembelian_ongkir);
            _voucher = FindViewById<TextView>(Resource.Id.StatusPembelian_voucher);
            _imageView = FindViewById<ImageView>(Resource.Id.display_image);

            _total_pembayaran1 = FindViewById<TextView>(Resource.Id.StatusPembelian_total_pembayaran);
            _total_pembayaran2 = FindViewById<TextView>(Resource.Id.StatusPembelian_total_pembayaran2);
            _upload_teks = FindViewById<TextView>(Resource.Id.upload_teks);

            _StatusPembelian_total_harga = FindViewById<LinearLayout>(Resource.Id.StatusPembelian_tampilTotalHArga);
            _StatusPembelian_list_notabg = FindViewById<LinearLayout>(Resource.Id.StatusPembelian_list_notabg);
            _tempat_bukti_transfer = FindViewById<LinearLayout>(Resource.Id.cara_pembayaran);


            // The index defaults to -1 when the extra is absent, and any negative value makes
            // OnCreate return before any data is loaded.
            int index = Intent.GetIntExtra("index", -1);

            if (index < 0) return;

            // Obtain Crew that is stored in "CrewManifest"
            StatusPembelian_CrewMember crewMember = BagiData.CrewManifest[index];

            // Displaying the Crew's details
            _layoutManager = new LinearLayoutManager(this);

            // If finding or configuring the RecyclerView throws, the user is sent to the reconnect
            // screen, and "MainActivity" is passed in its extra.
            try
            {
                // Configure the RecyclerView
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.StatusPembelian_CrewMemberRecyclerView);
                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch
            {
                internetRecon("MainActivity");
            }

            // The fetched list is bound here and also stored in the static BagiDataAmbilNotaSP
            // field, where other code can read it. The dialog is dismissed only after this await
            // completes.
            BagiDataAmbilNotaSP.AmbilNota_statusPembelian = await StatusPembelian_CrewManifest2.GetAllCrewAsync(crewMember.kodea);
            _adapter = new StatusPembelian_CrewMemberRecyclerViewAdapter2(BagiDataAmbilNotaSP.AmbilNota_statusPembelian, Resources);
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
            // banyakSepatu is inserted as text, so "3" yields "Ongkos Kirim (3 Pasang)".
            _jumlahSepatu.Text = "Ongkos Kirim (" + crewMember.banyakSepatu + " Pasang)";
            var indonesia = new CultureInfo("id-ID");
            // decimal.Parse reads the service's numbers with a decimal point whatever the device's
            // culture, and throws on empty or non-numeric text, so the service must send plain numbers.
            decimal hargaDecimal_a = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            string result = hargaDecimal_a.ToString("C", indonesia);
            _totalHarga.Text = result;

            decimal ongkirDecimal = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
            result = ongkirDecimal.ToString("C", indonesia);
            _ongkos_kirim.Text = result;

            decimal vocerDecimal = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
            result = vocerDecimal.ToString("C", indonesia);
            _voucher.Text = result;

            decimal totalHargaDecimal;
            // The total is goods plus shipping minus voucher. For example, harga 150000, ongkir
            // 20000 and vocer 10000 give 160000, which fills both total fields with Indonesian
            // currency formatting.
            decimal hargaDecimal = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            ongkirDecimal = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
            vocerDecimal = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
            totalHargaDecimal = (ongkirDecimal + hargaDecimal) - vocerDecimal;
            result = totalHargaDecimal.ToString("C", indonesia);
            _total_pembayaran1.Text = result;
            _total_pembayaran2.Text = result;
            // Only the exact status_spt "Checking" takes the first colour, and every other value,
            // including null, takes the second. Both branches load the same proof image from
            // bukti, so only the panel colours depend on status.
            if (crewMember.status_spt == "Checking")
            {
                _StatusPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _StatusPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));

                Picasso.With(mContext).Load("https://www.storefront.example/member/bukti/" + crewMember.bukti).Into(_imageView);
            }
            else
            {
                _StatusPembelian_list_notabg.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(0, 170, 56));
                _StatusPembelian_total_harga.SetBackgroundColor(Color.Rgb(0, 170, 56));

                Picasso.With(mContext).Load("https://www.storefront.example/member/bukti/" + crewMember.bukti).Into(_imageView);
            }
                
        }

        /// <summary>
        /// Home is the Up arrow enabled in OnCreate, and selecting it finishes this activity.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    this.Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }

        }

        /// <summary>
        /// Starts InternetReconnect with the given screen name in the "activity" extra, then
        /// finishes this activity so it leaves the back stack.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            var intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", namaActivity);
            StartActivity(intent);
            this.Finish();
        }

        /// <summary>
        /// Sends a POST with a JSON content type and no body, and returns the whole response text.
        /// Any exception while connecting, on an error HTTP status, or while reading yields a fixed
        /// single-quoted JSON object with status '0' and a disconnection message, which Json.NET
        /// can parse.
        /// </summary>
        async Task<string> FetchUserAsync(string url)
        {

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";

                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (StreamReader stream = new StreamReader(response.GetResponseStream()))
                    {
                        return stream.ReadToEnd();
                    }
                }

            }
            catch
            {
                return "{'status':'0','keterangan':'Internet terputus, silahkan coba lagi'}";
            }
        }
    }
}
