/*
 * Shows the detail of one order, chosen from the shared BagiData_dus.CrewManifest list by the
 * "index" intent extra. OnCreate binds the views and awaits the order's line items from
 * StatusPembelian_CrewManifest2_dus. It stores them in BagiDataAmbilNotaSP_dus and hands them to
 * the RecyclerView adapter, then fills the header fields and totals from the selected record. An
 * order of three or more boxes gets the discount layout and a 3% cut in the payable total.
 * status_spt picks the background colour, and Picasso loads the transfer-proof image. The caller
 * must fill that list and pass a valid index before starting the activity.
 */
using System;
using System.Net;
using System.IO;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Java.IO;
using Android.Graphics;
using Android.Provider;
using Android.Content.PM;
using Android.Support.V4.App;
using System.Threading.Tasks;
using Com.OneSignal;
using Android.Support.V7.Widget;
using RestSharp;
using RalriRa.Resources;
using Android.Runtime;

using Square.Picasso;

namespace RalriRa
{
    [Activity(Label = "Status Pembelian", ScreenOrientation = ScreenOrientation.Portrait)]
    public class StatusPembelian_CrewMemberProfileActivity_dus : Activity
    {
        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private StatusPembelian_CrewMemberRecyclerViewAdapter2_dus _adapter;

        private string responNYA = "";
        /// <summary>
        /// The application context, not the activity, is what AppPreferences and the Picasso loads
        /// below are given.
        /// </summary>
        Context mContext = global::Android.App.Application.Context;

        private TextView _nomorNota;
        private TextView _nama;
        private TextView _alamat;
        private TextView _provinsi;
        private TextView _kota;
        private TextView _kodepos;
        private TextView _noTelepon;
        private TextView _kurir;
        private TextView _jenis_pengiriman;
        private TextView _totalHarga;
        private TextView _jumlahSepatu;
        private TextView _ongkos_kirim;
        private TextView _voucher;
        private TextView _total_pembayaran;

        private LinearLayout _StatusPembelian_list_notabg;

        private Button _btn_ubahPesanan;
        private Button _btn_bayarPesanan;
        private TextView _info_keterangan;

        public static readonly int PickImageId = 1000;
        public static readonly int GetPhotoID = 1500;

        private TextView _total_pembayaran1;
        private TextView _total_pembayaran2;
        private TextView _upload_teks;

        private TextView _hargaAwal;
        private LinearLayout _layout_hargaAwal;
        private RelativeLayout _layout_image_discount;

        private Android.Net.Uri uriFotoAndr;
        private LinearLayout _tempat_bukti_transfer;

        private LinearLayout _StatusPembelian_total_harga;

        int uploadProcess;

        //Preferensi (local) yang berisi Username (hp)
        private AppPreferences ap;

        //Progress Dialog
        private ProgressDialog _progressDialog;

        /// <summary>
        /// Hold the order code and courier of the shown record; they are set only after the line
        /// items have loaded.
        /// </summary>
        private String kodeA = "";
        private String kargo = "";
        private ImageView _imageView;

        /// <summary>
        /// Because OnCreate is async void, it returns to Android at the first await, and everything
        /// after the fetch runs once the fetch completes.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            ap = new AppPreferences(mContext);

            // The spinner is shown before the layout is set so it is visible during the network
            // call; it is dismissed once the adapter is attached.
            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();

            SetContentView(Resource.Layout.StatusPembelian_CrewMemberProfile);

            _nomorNota = FindViewById<TextView>(Resource.Id.StatusPembelian_nomornota);
            _nama = FindViewById<TextView>(Resource.Id.StatusPembelian_nama);
            _alamat = FindViewById<TextView>(Resource.Id.StatusPembelian_alamat);
            _kota = FindViewById<TextView>(Resource.Id.StatusPembelian_kota);
            _provinsi = FindViewById<TextView>(Resource.Id.StatusPembelian_provinsi);
            _noTelepon = FindViewById<TextView>(Resource.Id.StatusPembelian_noTelepon);
            _kodepos = FindViewById<TextView>(Resource.Id.StatusPembelian_kodePos);
            _kurir = FindViewById<TextView>(Resource.Id.StatusPembelian_kurir);
            _jenis_pengiriman = FindViewById<TextView>(Resource.Id.StatusPembelian_jenis_pengiriman);
            _totalHarga = FindViewById<TextView>(Resource.Id.StatusPembelian_totalHarga);
            _jumlahSepatu = FindViewById<TextView>(Resource.Id.StatusPembelian_jumlahSepatu);
            _ongkos_kirim = FindViewById<TextView>(Resource.Id.StatusPembelian_ongkos_kirim);
            _voucher = FindViewById<TextView>(Resource.Id.StatusPembelian_voucher);
            _imageView = FindViewById<ImageView>(Resource.Id.imageView1);

            _total_pembayaran1 = FindViewById<TextView>(Resource.Id.TransaksiPembelian_total_pembayaran1);
            _total_pembayaran2 = FindViewById<TextView>(Resource.Id.TransaksiPembelian_total_pembayaran2);
            _upload_teks = FindViewById<TextView>(Resource.Id.TransaksiPembelian_upload_teks);

            _StatusPembelian_total_harga = FindViewById<LinearLayout>(Resource.Id.StatusPembelian_total_harga);
            _StatusPembelian_list_notabg = FindViewById<LinearLayout>(Resource.Id.StatusPembelian_list_notabg);

            _tempat_bukti_transfer = FindViewById<LinearLayout>(Resource.Id.TransaksiPembelian_tempat_bukti_transfer);

            _hargaAwal = FindViewById<TextView>(Resource.Id.TransaksiPembelianDiscount_hargaAwal);
            _layout_hargaAwal = FindViewById<LinearLayout>(Resource.Id.TransaksiPembelianDiscount_layout_hargaAwal);
            // Assigning, rather than OR-ing, replaces the view's paint flags with strike-through
            // alone, so the original price shows crossed out beside the discounted total.
            _hargaAwal.PaintFlags = PaintFlags.StrikeThruText;
            _layout_image_discount = FindViewById<RelativeLayout>(Resource.Id.TransaksiPembelianDiscount_layout_image_discount);

            // -1 is the default when the extra is absent; any negative value ends OnCreate here,
            // before the list lookup, so the views keep their layout defaults.
            int index = Intent.GetIntExtra("index", -1);
            if (index < 0) return;

            // An index beyond the list's size throws here; the selected record supplies every
            // header and price field below.
            StatusPembelian_CrewMember_dus crewMember = BagiData_dus.CrewManifest[index];

            _layoutManager = new LinearLayoutManager(this);
            // If finding the RecyclerView or setting its layout manager throws, the catch sends
            // the user to the reconnect screen with "MainActivity" as the screen to reopen.
            try
            {
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch
            {
                internetRecon("MainActivity");
            }

            // Line items are fetched by the order code kodea; the result is kept in a static
            // property so other code can read the same list the adapter shows.
            BagiDataAmbilNotaSP_dus.AmbilNota_statusPembelian = await StatusPembelian_CrewManifest2_dus.GetAllCrewAsync(crewMember.kodea);
            _adapter = new StatusPembelian_CrewMemberRecyclerViewAdapter2_dus(BagiDataAmbilNotaSP_dus.AmbilNota_statusPembelian, Resources);

            _recyclerView.SetAdapter(_adapter);

            _progressDialog.Dismiss();

            // Copied into fields so the order code and courier stay available after OnCreate.
            kodeA = crewMember.kodea;
            kargo = crewMember.kurir;

            // FILLING THE VIEW !!!
            _nomorNota.Text = "Nota : " + crewMember.kodea;

            _nama.Text = crewMember.namaPenerima;
            _alamat.Text = crewMember.alamatPenerima;
            _provinsi.Text = crewMember.provinsi;
            _kota.Text = crewMember.kota;
            _kodepos.Text = crewMember.kodePos;
            _noTelepon.Text = crewMember.noHp;
            _kurir.Text = crewMember.kurir;
            _jenis_pengiriman.Text = crewMember.jenisPengiriman;

            // For example, banyakSepatu "4" gives the label "Ongkos Kirim (4 Dus)".
            _jumlahSepatu.Text = "Ongkos Kirim (" + crewMember.banyakSepatu + " Dus)";
            // banyakSepatu must be an integer string or int.Parse throws FormatException; this
            // count alone decides which branch below runs.
            var jumlahsepatu = int.Parse(crewMember.banyakSepatu);

            // Every amount is formatted as currency in the id-ID culture, so symbol and separators
            // follow Indonesian rules whatever the device locale.
            System.Globalization.CultureInfo indonesia = new System.Globalization.CultureInfo("id-ID");

            // Three or more boxes selects the discount branch: the blue discount layout, the
            // struck-through original price and the discount image are shown.
            if (jumlahsepatu >= 3)
            {
                FindViewById<LinearLayout>(Resource.Id.status_PembelianDiscount_LayoutBiru).Visibility = ViewStates.Visible;
                _layout_hargaAwal.Visibility = ViewStates.Visible;
                _layout_image_discount.Visibility = ViewStates.Visible;

                // Both _totalHarga and the struck-through _hargaAwal show the undiscounted harga;
                // the discount appears only in the discount field and the payable totals.
                decimal hargaDecimal = decimal.Parse(crewMember.harga);
                string money = hargaDecimal.ToString("C", indonesia);
                _totalHarga.Text = money;

                _hargaAwal.Text = money;

                decimal ongkirDecimal = decimal.Parse(crewMember.ongkir);
                money = ongkirDecimal.ToString("C", indonesia);
                _ongkos_kirim.Text = money;

                decimal vocerDecimal = decimal.Parse(crewMember.vocer);
                money = vocerDecimal.ToString("C", indonesia);
                _voucher.Text = money;

                // harga must be a whole-number string for int.Parse here. Integer division
                // truncates: harga 250000 gives diskon 7500 and yangHarusDibayar 242500, while
                // harga 99999 gives diskon 2999.
                int hargaSatuan = int.Parse(crewMember.harga);
                int diskon = (hargaSatuan * 3) / 100;
                int yangHarusDibayar = hargaSatuan - diskon;

                var diskonV = FindViewById<EditText>(Resource.Id.TransaksiPembelianDiscount_discount);
                diskonV.Text = diskon.ToString("C", indonesia);

                decimal ongkir = decimal.Parse(crewMember.ongkir);
                decimal vocer = decimal.Parse(crewMember.vocer);
                // Payable is shipping plus discounted price minus voucher: with 242500, ongkir
                // 20000 and vocer 10000 the total is 252500, written to both total fields.
                decimal totalharusdibayar = ongkir + yangHarusDibayar - vocer;
                money = totalharusdibayar.ToString("C", indonesia);
                _total_pembayaran1.Text = money;
                _total_pembayaran2.Text = money;
            }
            else {
                // Gone removes the blue layout and the original-price row from the layout
                // entirely, while Invisible hides the discount image but keeps its space.
                FindViewById<LinearLayout>(Resource.Id.status_PembelianDiscount_LayoutBiru).Visibility = ViewStates.Gone;
                _layout_hargaAwal.Visibility = ViewStates.Gone;
                _layout_image_discount.Visibility = ViewStates.Invisible;

                decimal hargaDecimal = decimal.Parse(crewMember.harga);
                string money = hargaDecimal.ToString("C", indonesia);
                _totalHarga.Text = money;
                decimal ongkirDecimal = decimal.Parse(crewMember.ongkir);
                money = ongkirDecimal.ToString("C", indonesia);
                _ongkos_kirim.Text = money;
                decimal vocerDecimal = decimal.Parse(crewMember.vocer);
                money = vocerDecimal.ToString("C", indonesia);
                _voucher.Text = money;
                decimal harga = decimal.Parse(crewMember.harga);
                decimal ongkir = decimal.Parse(crewMember.ongkir);
                decimal vocer = decimal.Parse(crewMember.vocer);
                // Without the discount the full price is used, so harga 250000, ongkir 20000 and
                // vocer 10000 give 260000.
                decimal totalharusdibayar = ongkir + harga - vocer;
                money = totalharusdibayar.ToString("C", indonesia);
                _total_pembayaran1.Text = money;
                _total_pembayaran2.Text = money;
            }

            // Only an exact, case-sensitive "Checking" selects blue; any other status value, null
            // included, falls to the green branch.
            if (crewMember.status_spt == "Checking")
            {
                _StatusPembelian_list_notabg.SetBackgroundColor(Color.Rgb(52, 152, 219));//blue
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(52, 152, 219));
                _StatusPembelian_total_harga.SetBackgroundColor(Color.Rgb(52, 152, 219));

                // The bukti file name is appended to the proof folder URL; both branches load the
                // same image and differ only in colour.
                Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/" + crewMember.bukti).Into(_imageView);
            }
            else {
                _StatusPembelian_list_notabg.SetBackgroundColor(Color.Rgb(00, 170, 56));//green
                _tempat_bukti_transfer.SetBackgroundColor(Color.Rgb(00, 170, 56));
                _StatusPembelian_total_harga.SetBackgroundColor(Color.Rgb(00, 170, 56));

                Picasso.With(mContext).Load("https://www.shoestore.example/member/bukti/" + crewMember.bukti).Into(_imageView);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow enabled in OnCreate arrives as Android.Resource.Id.Home, and
                // finishing returns to the previous screen.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// namaActivity is forwarded as the "activity" extra so the reconnect screen knows what to reopen.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            var nextScreen = new Intent(this, typeof(InternetReconnect));
            nextScreen.PutExtra("activity", namaActivity);
            StartActivity(nextScreen);
            // Finishing here keeps Back on the reconnect screen from returning to this activity.
            Finish();
        }

        /// <summary>
        /// Sends a POST with no body and returns the raw response text. Any exception, including
        /// the WebException that GetResponseAsync throws for an HTTP error status, instead yields a
        /// fixed single-quoted JSON object whose status is '0'.
        /// </summary>
        async Task<string> FetchUserAsync(string url)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.ContentType = "application/json";
                req.Method = "POST";
                using (WebResponse response = await req.GetResponseAsync())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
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
