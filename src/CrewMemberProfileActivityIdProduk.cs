/*
 * Shows one shoe's detail page and lets the user add it to a cart with a chosen size, color and
 * quantity. OnCreate runs everything in order: it binds the views, then awaits three GET requests
 * for the view count, the star rating and the color photo names, then fills the image slider, the
 * text fields and the order dialog. It always takes its data from element 0 of
 * SharedDataNotif.CrewManifestNotif. If any of the three requests fails, internetRecon hands over
 * to the reconnect screen and OnCreate returns early. The busy HUD shown at the start is dismissed
 * at the end of loadImageAsync, and the dialog's handlers share the tempJumlah field.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Graphics;
using Java.IO;
using Java.Net;
using Square.Picasso;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using AndroidHUD;
using System.Globalization;
using Macaw.UIComponents;

namespace RalriRa
{
    /// <summary>
    /// Portrait-only activity; the Up button in the action bar is handled by OnOptionsItemSelected,
    /// which just finishes it.
    /// </summary>
    [Activity(Label = "Galeri", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class CrewMemberProfileActivityIdProduk : Activity
    {
        /// <summary>
        /// The application context, captured once when the class is first used, so AppPreferences
        /// reads the stored user name from a context that does not depend on this activity
        /// instance.
        /// </summary>
        public static Context mContext = global::Android.App.Application.Context;
        private Button _beli;
        private TextView _rank;
        private TextView _name;
        private TextView _position;
        private TextView _posting;
        private TextView _species;
        private TextView _harga;
        private TextView _biogaphy;
        private ImageView _star1;
        private ImageView _star2;
        private ImageView _star3;
        private ImageView _star4;
        private ImageView _star5;
        private MultiImageView _macaw;
        private TextView _dilihat;
        /// <summary>
        /// Quantity currently chosen in the order dialog, kept as a field so the add and subtract
        /// handlers share it; every click on the buy button resets it to 1.
        /// </summary>
        private int tempJumlah = 1;
        /// <summary>
        /// async void, so Android does not wait for the network calls; the activity is already
        /// showing while the awaits below fill in the views, and exceptions outside the try blocks
        /// are not caught here.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.ActionBar.SetHomeButtonEnabled(true);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.CrewMemberPage);
            // This HUD stays up through all three requests; loadImageAsync dismisses it at the end
            // of the normal path.
            AndHUD.Shared.Show(this, "Menghubungkan ke server...");
            _macaw = FindViewById<MultiImageView>(Resource.Id.macaw);
            _rank = FindViewById<TextView>(Resource.Id.CrewMemberDetailRank);
            _name = FindViewById<TextView>(Resource.Id.CrewMemberDetailName);
            _position = FindViewById<TextView>(Resource.Id.CrewMemberDetailPosition);
            _posting = FindViewById<TextView>(Resource.Id.CrewMemberDetailPosting);
            _species = FindViewById<TextView>(Resource.Id.CrewMemberDetailSpecies);
            _harga = FindViewById<TextView>(Resource.Id.CrewMemberDetailIdProduk);
            _biogaphy = FindViewById<TextView>(Resource.Id.CrewMemberDetailBiography);
            _beli = FindViewById<Button>(Resource.Id.btnbeli);
            _star1 = FindViewById<ImageView>(Resource.Id.star1);
            _star2 = FindViewById<ImageView>(Resource.Id.star2);
            _star3 = FindViewById<ImageView>(Resource.Id.star3);
            _star4 = FindViewById<ImageView>(Resource.Id.star4);
            _star5 = FindViewById<ImageView>(Resource.Id.star5);
            _dilihat = FindViewById<TextView>(Resource.Id.CrewMemberDetailLastDutyStationName);

            string url;
            // The caller must pass an "index" extra of 0 or more. If it is missing (-1), setup
            // stops here, after the views are bound. Beyond this check the value is not used,
            // because the item shown is always element 0 below.
            var index = Intent.GetIntExtra("index", -1);
            if (index < 0)
                return;
            var imageResourceId = Intent.GetIntExtra("imageResourceId", -1);
            // The product record comes from shared static state filled elsewhere, not from the
            // intent, so that list must hold at least one item before this activity starts.
            CrewMember crewMember = SharedDataNotif.CrewManifestNotif[0];
             // The product name is percent-escaped with EscapeDataString so spaces or slashes in
             // it stay inside one path segment.
             url = "https://www.shoeshop.example/lanrono_2/api.php/lihat_sepatu/tb_dilihat/" + System.Uri.EscapeDataString(crewMember.nama);
            ambilDilihat hasilDilihat;
            try
            {
               
                // FetchUserAsync rethrows network errors, and DeserializeObject can throw on a
                // malformed body; both land in the catch below.
                hasilDilihat = JsonConvert.DeserializeObject<ambilDilihat>(await FetchUserAsync(url));
                _dilihat.Text = hasilDilihat.dilihat;
            }
            catch
            {
                // On failure the count is shown as "0", and then the reconnect screen replaces
                // this activity. The return stops the later requests from running against a
                // finished activity.
                hasilDilihat = new ambilDilihat();
                hasilDilihat.dilihat = "0";
                _dilihat.Text = hasilDilihat.dilihat;
                internetRecon("Galeri");
                return;
            }
            // The second request gets the rating. Like the first, it runs only after the view
            // count has loaded.
            url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_bintang/vote1/" + System.Uri.EscapeDataString(crewMember.nama);
            ambilBintang hasilBintang;
            try
            {

                hasilBintang = JsonConvert.DeserializeObject<ambilBintang>(await FetchUserAsync(url));
            }
            catch
            {
                hasilBintang = new ambilBintang();
                hasilBintang.bintang = "0";
                internetRecon("Galeri");
                return;
            }
            // The rating arrives as a string and is matched exactly against "0" to "5"; N fills
            // the first N slots with the candle drawable and the rest with starhalf. For example,
            // "3" gives candle, candle, candle, starhalf, starhalf. Any other value, such as "6"
            // or "3.5", matches no branch and leaves the layout's own backgrounds in place.
            if (hasilBintang.bintang == "0")
            {
                _star1.SetBackgroundResource(Resource.Drawable.starhalf);
                _star2.SetBackgroundResource(Resource.Drawable.starhalf);
                _star3.SetBackgroundResource(Resource.Drawable.starhalf);
                _star4.SetBackgroundResource(Resource.Drawable.starhalf);
                _star5.SetBackgroundResource(Resource.Drawable.starhalf);
            }
            else if (hasilBintang.bintang == "1")
            {
                _star1.SetBackgroundResource(Resource.Drawable.candle);
                _star2.SetBackgroundResource(Resource.Drawable.starhalf);
                _star3.SetBackgroundResource(Resource.Drawable.starhalf);
                _star4.SetBackgroundResource(Resource.Drawable.starhalf);
                _star5.SetBackgroundResource(Resource.Drawable.starhalf);
            }
            else if (hasilBintang.bintang == "2")
            {
                _star1.SetBackgroundResource(Resource.Drawable.candle);
                _star2.SetBackgroundResource(Resource.Drawable.candle);
                _star3.SetBackgroundResource(Resource.Drawable.starhalf);
                _star4.SetBackgroundResource(Resource.Drawable.starhalf);
                _star5.SetBackgroundResource(Resource.Drawable.starhalf);
            }
            else if (hasilBintang.bintang == "3")
            {
                _star1.SetBackgroundResource(Resource.Drawable.candle);
                _star2.SetBackgroundResource(Resource.Drawable.candle);
                _star3.SetBackgroundResource(Resource.Drawable.candle);
                _star4.SetBackgroundResource(Resource.Drawable.starhalf);
                _star5.SetBackgroundResource(Resource.Drawable.starhalf);
            }
            else if (hasilBintang.bintang == "4")
            {
                _star1.SetBackgroundResource(Resource.Drawable.candle);
                _star2.SetBackgroundResource(Resource.Drawable.candle);
                _star3.SetBackgroundResource(Resource.Drawable.candle);
                _star4.SetBackgroundResource(Resource.Drawable.candle);
                _star5.SetBackgroundResource(Resource.Drawable.starhalf);
            }
            else if (hasilBintang.bintang == "5")
            {
                _star1.SetBackgroundResource(Resource.Drawable.candle);
                _star2.SetBackgroundResource(Resource.Drawable.candle);
                _star3.SetBackgroundResource(Resource.Drawable.candle);
                _star4.SetBackgroundResource(Resource.Drawable.candle);
                _star5.SetBackgroundResource(Resource.Drawable.candle);
            }

            // The color request uses the raw product number, without escaping, because it is
            // appended directly as the last path segment.
            url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_warna_sepatu/warna/" + crewMember.no;
            CrewMemberWarna hasilWarna;
            try
            {

                hasilWarna = JsonConvert.DeserializeObject<CrewMemberWarna>(await FetchUserAsync(url));
            }
            catch
            {
                hasilWarna = new CrewMemberWarna();
                internetRecon("Galeri");
                return;
            }



        // The slider's indicator bitmaps and their 30x30 size are set before any images are
        // loaded.
        _macaw.SliderSelectedIcon = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.lanronoselectsliderimage);
            _macaw.SliderUnselectedIcon = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.lanronounselectsliderimage);
            _macaw.SetSliderIconDimensions(30, 30);
            await loadImageAsync(_macaw, hasilWarna);
            // ImagesLoaded may fire off the UI thread, so LoadImage is posted through
            // RunOnUiThread. This handler is attached only after loadImageAsync returns.
            _macaw.ImagesLoaded += (sender, e) => this.RunOnUiThread(_macaw.LoadImage);
            _macaw.Click += (b, c) =>
            {
                Toast.MakeText(this, "masuk", ToastLength.Short).Show();
            };
            _macaw.ZoomImageEvent += (sender, e) =>
            {
                Toast.MakeText(this, "Dalam Perbaikan", ToastLength.Short).Show();
            };

            var ia = new ImageManager(this.Resources);
            _rank.Text = "Nomor sepatu : " + crewMember.no;
            _name.Text = crewMember.nama;
            _position.Text = "Ukuran sepatu : " + crewMember.uk;
            _posting.Text = "Bahan sepatu : " + crewMember.bahan;
            _species.Text = "Poin sepatu : " + crewMember.poin;
            // The price string is parsed with the invariant culture, so the source must use '.'
            // for decimals. It is then shown in Indonesian currency format; a non-numeric price
            // throws here, and this method does not catch it.
            CultureInfo culture = new CultureInfo("id-ID");
            String formattedPrice = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture).ToString("C", culture);
            var tempBanyakWarna = 0;
            _harga.Text = formattedPrice;
            // The base color wrn always comes first. Extra colors warna1 to warna9 are added only
            // while they run unbroken and non-empty, because each check is nested inside the one
            // before.
            var daftarWarna = "Warna : " + crewMember.wrn;
            // tempBanyakWarna ends as the number of extra colors added. For example, with warna1
            // "A", warna2 "B" and warna3 empty, the text is "Warna : X, A, B" and the count is 2.
            // A warna4 that is set after that gap is ignored.
            if (crewMember.warna1 != null && crewMember.warna1 != "")
            {
                daftarWarna = daftarWarna + ", " + crewMember.warna1;
                tempBanyakWarna = 1;
                if (crewMember.warna2 != null && crewMember.warna2 != "")
                {
                    daftarWarna = daftarWarna + ", " + crewMember.warna2;
                    tempBanyakWarna = 2;
                    if (crewMember.warna3 != null && crewMember.warna3 != "")
                    {
                        daftarWarna = daftarWarna + ", " + crewMember.warna3;
                        tempBanyakWarna = 3;
                        if (crewMember.warna4 != null && crewMember.warna4 != "")
                        {
                            daftarWarna = daftarWarna + ", " + crewMember.warna4;
                            tempBanyakWarna = 4;
                            if (crewMember.warna5 != null && crewMember.warna5 != "")
                            {
                                daftarWarna = daftarWarna + ", " + crewMember.warna5;
                                tempBanyakWarna = 5;
                                if (crewMember.warna6 != null && crewMember.warna6 != "")
                                {
                                    daftarWarna = daftarWarna + ", " + crewMember.warna6;
                                    tempBanyakWarna = 6;
                                    if (crewMember.warna7 != null && crewMember.warna7 != "")
                                    {
                                        daftarWarna = daftarWarna + ", " + crewMember.warna7;
                                        tempBanyakWarna = 7;
                                        if (crewMember.warna8 != null && crewMember.warna8 != "")
                                        {
                                            daftarWarna = daftarWarna + ", " + crewMember.warna8;
                                            tempBanyakWarna = 8;
                                            if (crewMember.warna9 != null && crewMember.warna9 != "")
                                            {
                                                daftarWarna = daftarWarna + ", " + crewMember.warna9;
                                                tempBanyakWarna = 9;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            _biogaphy.Text = daftarWarna;
            // A new dialog, new spinners and new handlers are built on every click, so nothing
            // left over from an earlier dialog is reused.
            _beli.Click += (b, c) =>
            {
                tempJumlah = 1;

                // The title feature must be requested before SetContentView or Show, or the window
                // rejects the request.
                Dialog dialog = new Dialog(this);
                dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

                View view = LayoutInflater.Inflate(Resource.Layout.BeliRecycleView, null);
                // The dialog cannot be dismissed with Back or an outside touch; only the cancel
                // button or a successful order closes it.
                dialog.SetCancelable(false);
                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetContentView(view);
                dialog.Show();
                Spinner spnUkuran = view.FindViewById<Spinner>(Resource.Id.spnUkuran);
                Spinner spnWarna = view.FindViewById<Spinner>(Resource.Id.spnWarna);

                Button btn_tambah = view.FindViewById<Button>(Resource.Id.btn_jumlah_tambah);
                Button btn_kurang = view.FindViewById<Button>(Resource.Id.btn_jumlah_kurang);
                TextView txtJumlah = view.FindViewById<TextView>(Resource.Id.txtJumlah);
                // Adding has no upper limit. The shown text always mirrors tempJumlah after each
                // change.
                btn_tambah.Click += (sender, e) =>
                {
                    tempJumlah = tempJumlah + 1;
                    txtJumlah.Text = tempJumlah.ToString();
                };
                // Subtracting is refused at 1, so the quantity set through these buttons never
                // drops below 1.
                btn_kurang.Click += (sender, e) =>
                {
                    if(tempJumlah > 1)
                    {
                    tempJumlah = tempJumlah - 1;
                    txtJumlah.Text = tempJumlah.ToString();
                    }
                    else
                    {
                        Toast.MakeText(this, "Jumlah sepatu minimal 1", ToastLength.Short).Show();
                    }
                };
                try
                {
                    // The size range is read at fixed positions: characters 0-1 are the lowest
                    // size and 5-6 the highest. For example, "38 - 44" gives 38 and 44. A shorter
                    // string makes Substring throw, and non-digits make int.Parse throw; both go
                    // to the catch below.
                    String teksUkuranAwal = crewMember.uk.Substring(0, 2);
                    String teksUkuranAkhir = crewMember.uk.Substring(5, 2);
                    int ukuranAwal = int.Parse(teksUkuranAwal);
                    int ukuranAkhir = int.Parse(teksUkuranAkhir);
                    var jumlahPilihan = 0;
                    // The loop only counts the sizes, one per value from low to high. With 38 and
                    // 44 it gives 7; if the high size is below the low one it gives 0.
                    for (int i = ukuranAwal; i <= ukuranAkhir; i++)
                    {
                        jumlahPilihan++;
                    }
                    // One extra slot holds the placeholder at index 0. With 38 to 44 the array has
                    // 8 entries: "Pilih ukuran", "38", …, "44".
                    jumlahPilihan++;
                    String[] arUkuran = new String[jumlahPilihan];
                    for (int j = 0; j < jumlahPilihan; j++)
                    {
                        if (j == 0)
                        {
                            arUkuran[j] = "Pilih ukuran";
                        }
                        else
                        {
                            // ukuranAwal is advanced in place, so each slot after the placeholder
                            // gets the next size up.
                            arUkuran[j] = ukuranAwal + "";
                            ukuranAwal++;
                        }
                    }
                    ArrayAdapter<String> adapterUkuran = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arUkuran);
                    //attach adapter to spinner
                    spnUkuran.Adapter = adapterUkuran;

                }
                catch
                {
                    // When the size range cannot be read, the spinner holds only this message. The
                    // OK handler spots it through its "Maaf" text and refuses the order.
                    String[] arUkuran = { "Maaf untuk saat ini sandal belum bisa dipesan" };
                    ArrayAdapter<String> adapterUkuran = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arUkuran);
                    //attach adapter to spinner
                    spnUkuran.Adapter = adapterUkuran;
                }
                // The color spinner mirrors the list built above: the placeholder, then wrn, then
                // exactly tempBanyakWarna extra colors, so its options always match the color text
                // shown on the page.
                if (tempBanyakWarna == 0)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 1)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 2)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 3)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 4)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 5)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 6)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 7)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6, crewMember.warna7 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 8)
                {
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6, crewMember.warna7, crewMember.warna8 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }
                else
                {
                    // This branch is reached only when tempBanyakWarna is 9, the highest value the
                    // nesting above can produce.
                    String[] arWarna = { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6, crewMember.warna7, crewMember.warna8, crewMember.warna9 };
                    ArrayAdapter<String> adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    //attach adapter to spinner
                    spnWarna.Adapter = adapterWarna;
                }

                Button btnBeliOk = view.FindViewById<Button>(Resource.Id.btnDialogBeliOk);
                Button btnBeliBatal = view.FindViewById<Button>(Resource.Id.btnDialogBeliCancel);

                btnBeliOk.Click += async (sender, e) =>
                {
                    // Checks run in this order: size placeholder, unavailable size, color
                    // placeholder, then quantity. Only the first failing check shows its message,
                    // and nothing is sent until all of them pass.
                    if (spnUkuran.SelectedItem.ToString().Contains("Pilih"))
                    {
                        Toast.MakeText(this, "Silahkan pilih ukuran sepatu", ToastLength.Short).Show();
                    }
                    else if (spnUkuran.SelectedItem.ToString().Contains("Maaf"))
                    {
                        Toast.MakeText(this, "Maaf untuk saat ini belum bisa pesan sandal", ToastLength.Short).Show();
                    }
                    else if (spnWarna.SelectedItem.ToString().Contains("Pilih"))
                    {
                        Toast.MakeText(this, "Silahkan pilih warna sepatu", ToastLength.Short).Show();
                    }
                    else if (txtJumlah.Text == "0")
                    {
                        Toast.MakeText(this, "Jumlah sepatu minimal 1", ToastLength.Short).Show();
                    }
                    else
                    {
                        // On the server call path, the HUD is dismissed in every branch below: on
                        // success, on a status "0" reply, and in the catch.
                        AndHUD.Shared.Show(this, "Menghubungkan ke server...");
                        AppPreferences ap = new AppPreferences(mContext);
                        try
                        {
                            CekPoke hasilBeli = new CekPoke();
                        // The price is sent as a whole number, cut toward zero. For example,
                        // "150000.75" becomes 150000.
                        int intHarga = (int)double.Parse(crewMember.harga, CultureInfo.InvariantCulture);
                            // User name, product name and color are escaped. Size, price and
                            // quantity are sent raw, because they come from digit-only spinner
                            // entries and counters.
                            url = "https://www.shoeshop.example/lanrono_2/api.php/tambah_keranjang/tb_pesantmpbr/" + System.Uri.EscapeDataString(ap.getNamaUser()) + "/" + System.Uri.EscapeDataString(crewMember.nama) + "/" + System.Uri.EscapeDataString(spnWarna.SelectedItem.ToString()) + "/" + spnUkuran.SelectedItem.ToString() + "/" + intHarga.ToString() + "/" + txtJumlah.Text + "/ini_mobile/";
                            hasilBeli = JsonConvert.DeserializeObject<CekPoke>(await FetchBeli(url));
                            // FetchBeli turns network failures into a body with status "0", so a
                            // lost connection usually ends up here and shows that body's message
                            // instead of reaching the catch.
                            if (hasilBeli.status == "0")
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, hasilBeli.keterangan, ToastLength.Short).Show();
                            }
                            else
                            {
                                // Any status other than "0" counts as success: the server's
                                // message is shown, then the dialog closes and the cart screen
                                // opens.
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, hasilBeli.keterangan, ToastLength.Short).Show();
                                dialog.Dismiss();
                                Intent intent = new Intent(this, typeof(Keranjang));
                                // The cart starts with NewTask and this activity finishes, so Back
                                // from the cart does not return to this product page.
                                intent.SetFlags(ActivityFlags.NewTask);
                                this.StartActivity(intent);
                                this.Finish();
                            }
                        }
                        catch
                        {
                            // Reached when the reply cannot be deserialized or the price cannot be
                            // parsed. The dialog stays open so the user can try again.
                            AndHUD.Shared.Dismiss(this);
                            int intHarga = (int)double.Parse(crewMember.harga, CultureInfo.InvariantCulture);
                            url = "https://www.shoeshop.example/lanrono_2/api.php/tambah_keranjang/tb_pesantmpbr/"+ap.getNamaUser()+"/"+crewMember.nama+"/"+spnWarna.SelectedItem.ToString() + "/"+spnUkuran.SelectedItem.ToString()+"/"+intHarga.ToString()+"/"+txtJumlah.Text+"/";
                            Toast.MakeText(this, "Internet terputus, mohon ulangi kembali", ToastLength.Short).Show();
                        }
                        
                    }
                };
                // Cancelling only closes the dialog; the chosen quantity stays in tempJumlah until
                // the next buy click resets it.
                btnBeliBatal.Click += (sender, e) =>
                {

                    dialog.Dismiss();
                };
            };
        }
        /// <summary>
        /// Up in the action bar just finishes this activity; every other menu item goes to the base
        /// class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Opens the reconnect screen with the name of the screen to return to, then finishes this
        /// one. The caller passes "Galeri".
        /// </summary>
        public void internetRecon(String x)
        {
            Intent intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", x);
            this.StartActivity(intent);
            this.Finish();
        }


        /// <summary>
        /// The cart request never throws on network failure: any exception becomes a fallback reply
        /// with status "0" and a retry message, which the OK handler shows like a server rejection.
        /// </summary>
        private static async Task<String> FetchBeli(String url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json";
            request.Method = "GET";
            try
            {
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
                System.Diagnostics.Debug.Write("internet terputus");
                // Single-quoted JSON; Json.NET accepts it when reading, so this fallback
                // deserializes into CekPoke normally.
                return "{'status':'0','keterangan':'Coba kembali'}";
            }
        }

        /// <summary>
        /// Same GET as FetchBeli, except that failures are logged and rethrown. The callers in
        /// OnCreate rely on this to send the user to the reconnect screen.
        /// </summary>
        private static async Task<String> FetchUserAsync(String url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json";
            request.Method = "GET";
            try
            {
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
                System.Diagnostics.Debug.Write("internet terputus");
                // A bare throw keeps the original exception and its stack trace for the caller's
                // catch.
                throw;
            }

        }

        /// <summary>
        /// Loads into the slider the main photo fotou and the color photos warna1 up to the first
        /// empty one, all as paths under one gallery base address. For example, warna1 "a.jpg" with
        /// warna2 empty gives two images. It runs synchronously; no statement here awaits.
        /// </summary>
        public async Task loadImageAsync(MultiImageView _macaw, CrewMemberWarna crewWarna)
        {
            // Each branch tests one more slot than the previous, so the first empty or null warnaN
            // decides the count: N-1 color photos plus the main photo, at most 10.
            if (crewWarna.warna1 == "" || crewWarna.warna1 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna2 == "" || crewWarna.warna2 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna3 == "" || crewWarna.warna3 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna4 == "" || crewWarna.warna4 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna5 == "" || crewWarna.warna5 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna4 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna6 == "" || crewWarna.warna6 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna4, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna5 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna7 == "" || crewWarna.warna7 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna4, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna5, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna6 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna8 == "" || crewWarna.warna8 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna4, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna5, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna6, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna7 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else if (crewWarna.warna9 == "" || crewWarna.warna9 == null)
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/" + crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna4, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna5, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna6, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna7, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna8 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }
            else
            {
                try
                {
                    _macaw.LoadImageList(new String[] { "https://www.shoeshop.example/images/galeri/"+crewWarna.fotou, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna1, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna2, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna3, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna4, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna5, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna6, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna7, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna8, "https://www.shoeshop.example/images/galeri/" + crewWarna.warna9 });
                }
                catch
                {
                    internetRecon("Galeri");
                }
            }

            // Dismisses the HUD that OnCreate showed. This runs even after a catch above has
            // started the reconnect screen.
            AndHUD.Shared.Dismiss();
        }
        /// <summary>
        /// A Picasso transformation that crops the center square out of a bitmap.
        /// </summary>
        public class CropSquareTransformation : Java.Lang.Object, Square.Picasso.ITransformation
        {
            public Bitmap Transform(Bitmap source)
            {
                // The square's side is the shorter edge, so nothing outside the picture is ever
                // used.
                var size = Math.Min(source.Width, source.Height);

                // The offsets center the square. For example, 400x300 gives size 300, x = 50 and y
                // = 0, which drops 50 pixels from each side.
                var x = (source.Width - size) / 2;
                var y = (source.Height - size) / 2;

                var result = Bitmap.CreateBitmap(source, x, y, size, size);

                // CreateBitmap can return the same instance when the crop covers the whole image.
                // The source is recycled only when a new bitmap was made, so the result itself is
                // never recycled.
                if (result != source)
                {
                    source.Recycle();
                }

                return result;
            }

            /// <summary>
            /// Picasso uses this key to cache transformed images, so every instance returns the
            /// same value and shares cache entries.
            /// </summary>
            public string Key
            {
                get { return "square()"; }
            }
        }
    }
}
