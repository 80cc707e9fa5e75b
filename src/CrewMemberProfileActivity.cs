/*
 * Shows the detail screen for one shoe taken from SharedData.CrewManifest by the "index" intent
 * extra, and lets the user add it to a cart. OnCreate binds the views, then makes three GET
 * requests in turn through FetchUserAsync: view count, star rating and colour image names. A
 * failure in any of them goes to internetRecon, which opens InternetReconnect and finishes this
 * activity. The image names go to loadImageAsync, which fills the MultiImageView slider and
 * dismisses the loading HUD shown at the start of OnCreate. The buy button opens a dialog whose
 * size and colour spinners are built from the item's fields; its confirm button sends the order
 * through FetchBeli and moves to Keranjang on a non-"0" status.
 */
using System;
using System.Net;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Provider;
using Android.Util;
using Square.Picasso;
using Android.Print;
using RestSharp;
using Android.Net;
using Macaw.UIComponents;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Linq;
using AndroidHUD;
namespace RalriRa
{
    /// <summary>
    /// Locked to portrait, so the activity is not recreated on rotation and OnCreate's network
    /// calls do not run again for that reason.
    /// </summary>
    [Activity(Label = "Galeri", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CrewMemberProfileActivity : Activity
    {
        /// <summary>
        /// The view fields are bound once in OnCreate, after SetContentView; the click handlers and
        /// loadImageAsync read them later.
        /// </summary>
        Button _beli;
        TextView _rank;
        TextView _name;
        TextView _position;
        TextView _posting;
        TextView _species;
        TextView _harga;
        TextView _biogaphy;
        ImageView _star1;
        ImageView _star2;
        ImageView _star3;
        ImageView _star4;
        ImageView _star5;
        /// <summary>
        /// Swipeable image slider that loadImageAsync fills with one URL per available colour
        /// image.
        /// </summary>
        MultiImageView _macaw;
        TextView _dilihat;

        /// <summary>
        /// Quantity chosen in the buy dialog. It is shared by the plus and minus handlers and reset
        /// to 1 each time the dialog opens, so a new dialog never starts from an old count.
        /// </summary>
        private int tempJumlah = 1;

        /// <summary>
        /// Application-wide context captured when the class is first used. The confirm handler
        /// passes it to AppPreferences to read the logged-in user name.
        /// </summary>
        public static Context mContext = global::Android.App.Application.Context;

        /// <summary>
        /// Runs the whole screen setup in order: bind views, read the item, load views, stars and
        /// colour images from the server, fill the text fields, then wire the buy dialog. Each
        /// await resumes on the UI thread, so the views can be set directly between requests.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Shows the up arrow in the action bar; tapping it arrives in OnOptionsItemSelected as
            // Android.Resource.Id.Home.
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // Must run before any FindViewById, because the lookups search this layout and would
            // find nothing without it.
            SetContentView(Resource.Layout.Detail2x);

            // The -1 progress asks for a spinner without a percentage. It stays up until
            // loadImageAsync reaches its final Dismiss.
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);

            _macaw = FindViewById<MultiImageView>(Resource.Id.mip_macaw);
            _rank = FindViewById<TextView>(Resource.Id.textViewCrewMemberRank);
            _name = FindViewById<TextView>(Resource.Id.textViewCrewMemberName);
            _position = FindViewById<TextView>(Resource.Id.textViewCrewMemberPosition);
            _posting = FindViewById<TextView>(Resource.Id.textViewCrewMemberPostingDate);
            _species = FindViewById<TextView>(Resource.Id.textViewCrewMemberSpecies);
            _harga = FindViewById<TextView>(Resource.Id.textViewCrewMemberHarga);
            _biogaphy = FindViewById<TextView>(Resource.Id.textViewCrewMemberBiography);
            _beli = FindViewById<Button>(Resource.Id.buttonCrewMemberBeli);
            _star1 = FindViewById<ImageView>(Resource.Id.star1);
            _star2 = FindViewById<ImageView>(Resource.Id.star2);
            _star3 = FindViewById<ImageView>(Resource.Id.star3);
            _star4 = FindViewById<ImageView>(Resource.Id.star4);
            _star5 = FindViewById<ImageView>(Resource.Id.star5);
            _dilihat = FindViewById<TextView>(Resource.Id.textViewDilihat);

            // Position of the item in SharedData.CrewManifest; -1 is the default when the extra is
            // missing.
            int index = Intent.GetIntExtra("index", -1);
            // Without a non-negative index there is no item to show, so the method stops with only
            // the empty layout bound. A non-negative index must still be within the list, or the
            // indexer throws.
            if (index < 0)
            {
                return;
            }

            int imageResId = Intent.GetIntExtra("imageResourceId", -1);
            CrewMember crewMember = SharedData.CrewManifest[index];

            // The name is escaped so spaces or slashes in it stay inside a single path segment of
            // the request.
            var url = "https://www.shoestore.example/store_2/api.php/lihat_sepatu/tb_dilihat/" + System.Uri.EscapeDataString(crewMember.nama);
            //Load dilihat
            ambilDilihat hasilDilihat;
            // Any exception in the fetch, in deserializing, or from reading a null result lands in
            // the catch.
            try
            {
                hasilDilihat = JsonConvert.DeserializeObject<ambilDilihat>(await FetchUserAsync(url));
                _dilihat.Text = hasilDilihat.dilihat;
                
            } catch
            {
                // Sets a view count of "0" before leaving, so the field does not stay blank while
                // the reconnect screen opens.
                hasilDilihat = new ambilDilihat();
                hasilDilihat.dilihat = "0";
                _dilihat.Text = hasilDilihat.dilihat;

                // The return is needed so nothing else runs against an activity that internetRecon
                // has just finished.
                internetRecon("Galeri");
                return;
            }

            // The star rating is requested by the same escaped name and comes back as a string,
            // not a number.
            url = "https://www.shoestore.example/store_2/api.php/ambil_bintang/vote1/" + System.Uri.EscapeDataString(crewMember.nama);
            //Load Bintang
            ambilBintang hasilBintang;
            try
            {
                hasilBintang = JsonConvert.DeserializeObject<ambilBintang>(await FetchUserAsync(url));
            } catch
            {
                hasilBintang = new ambilBintang();
                hasilBintang.bintang = "0";

                internetRecon("Galeri");
                return;
            }

            // Maps the rating string to five icons, with the first N pink and the rest grey; for
            // example "3" gives pink, pink, pink, grey, grey. Any string other than "0" to "5"
            // matches no branch and leaves the backgrounds from the layout.
            if (hasilBintang.bintang == "0")
            {
                _star1.SetBackgroundResource(Resource.Drawable.star_grey);
                _star2.SetBackgroundResource(Resource.Drawable.star_grey);
                _star3.SetBackgroundResource(Resource.Drawable.star_grey);
                _star4.SetBackgroundResource(Resource.Drawable.star_grey);
                _star5.SetBackgroundResource(Resource.Drawable.star_grey);
            }
            else if (hasilBintang.bintang == "1")
            {
                _star1.SetBackgroundResource(Resource.Drawable.star_pink);
                _star2.SetBackgroundResource(Resource.Drawable.star_grey);
                _star3.SetBackgroundResource(Resource.Drawable.star_grey);
                _star4.SetBackgroundResource(Resource.Drawable.star_grey);
                _star5.SetBackgroundResource(Resource.Drawable.star_grey);
            }
            else if (hasilBintang.bintang == "2")
            {
                _star1.SetBackgroundResource(Resource.Drawable.star_pink);
                _star2.SetBackgroundResource(Resource.Drawable.star_pink);
                _star3.SetBackgroundResource(Resource.Drawable.star_grey);
                _star4.SetBackgroundResource(Resource.Drawable.star_grey);
                _star5.SetBackgroundResource(Resource.Drawable.star_grey); 
            }
            else if (hasilBintang.bintang == "3")
            {
                _star1.SetBackgroundResource(Resource.Drawable.star_pink);
                _star2.SetBackgroundResource(Resource.Drawable.star_pink);
                _star3.SetBackgroundResource(Resource.Drawable.star_pink);
                _star4.SetBackgroundResource(Resource.Drawable.star_grey);
                _star5.SetBackgroundResource(Resource.Drawable.star_grey); 
            }
            else if (hasilBintang.bintang == "4")
            {
                _star1.SetBackgroundResource(Resource.Drawable.star_pink);
                _star2.SetBackgroundResource(Resource.Drawable.star_pink);
                _star3.SetBackgroundResource(Resource.Drawable.star_pink);
                _star4.SetBackgroundResource(Resource.Drawable.star_pink);
                _star5.SetBackgroundResource(Resource.Drawable.star_grey); 
            }
            else if (hasilBintang.bintang == "5")
            {
                _star1.SetBackgroundResource(Resource.Drawable.star_pink);
                _star2.SetBackgroundResource(Resource.Drawable.star_pink);
                _star3.SetBackgroundResource(Resource.Drawable.star_pink);
                _star4.SetBackgroundResource(Resource.Drawable.star_pink);
                _star5.SetBackgroundResource(Resource.Drawable.star_pink); 
            }

            // Colour image names are requested by the item number rather than its name. The result
            // feeds loadImageAsync.
            url = "https://www.shoestore.example/store_2/api.php/ambil_warna_sepatu/warna/" + crewMember.no;

            //Load Warna
            CrewMemberWarna ambilWarna;
            try
            {
                ambilWarna = JsonConvert.DeserializeObject<CrewMemberWarna>(await FetchUserAsync(url));
            } catch
            {
                ambilWarna = new CrewMemberWarna();

                internetRecon("Galeri");
                return;
            }
           
            // The slider dot icons and their 30 by 30 size are set before images are loaded, so
            // the first rendering already uses them.
            _macaw.SliderSelectedIcon = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.slider_selected);
            _macaw.SliderUnselectedIcon = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.slider_unselected);
            _macaw.SetSliderIconDimensions(30, 30);

            // Loads the image list and dismisses the HUD. A load failure inside it opens the
            // reconnect screen, but OnCreate continues after the await.
            await loadImageAsync(_macaw, ambilWarna);

            // LoadImage is sent through RunOnUiThread so it touches the view on the UI thread,
            // whichever thread raises ImagesLoaded.
            _macaw.ImagesLoaded += (sender, e) => RunOnUiThread(_macaw.LoadImage);
            _macaw.Click += (b, c) => { Toast.MakeText(this, "masuk", ToastLength.Long).Show(); };
            _macaw.ZoomImageEvent += (sender, e) => { Toast.MakeText(this, "Dalam Perbaikan", ToastLength.Long).Show(); };

            // The layout's rank, position, posting and species views are reused for shoe number,
            // size, material and points, each with an Indonesian label.
            _rank.Text = "Nomor sepatu : " + crewMember.no;
            _name.Text = crewMember.nama;
            _position.Text = "Ukuran sepatu : " + crewMember.uk;
            _posting.Text = "Bahan sepatu : " + crewMember.bahan;
            _species.Text = "Poin sepatu : " + crewMember.poin;

            // The price string is parsed with the invariant culture, so it must use '.' as its
            // decimal point. It is then printed as currency in Indonesian rupiah format; for
            // example "150000" shows with '.' as the thousands separator.
            System.Globalization.CultureInfo cc = new System.Globalization.CultureInfo("id-ID");
            string formattedText = decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture).ToString("C", cc);

            // Counts how many extra colours follow wrn. The buy dialog uses this count to choose
            // how many entries its colour spinner gets.
            int tempBanyakWarna = 0;
            _harga.Text = formattedText;

            // Adds warna1 to warna9 in order and stops at the first empty or null one. For
            // example, with warna1 and warna2 set, warna3 empty and warna4 set, the text shows
            // wrn, warna1 and warna2, the count ends at 2, and warna4 is ignored.
            string daftarWarna = "Warna : "+ crewMember.wrn;
            if (crewMember.warna1 != null && crewMember.warna1 != ""){
                daftarWarna = daftarWarna + ", " +crewMember.warna1;
                tempBanyakWarna = 1;
                if (crewMember.warna2 != null && crewMember.warna2 != "") { 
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
            // The biography view is reused to show the colour list.
            _biogaphy.Text = daftarWarna;

            ImageManager imgManager = new ImageManager(this.Resources);

            // Each tap builds a new dialog with its own view and handlers, so the per-dialog
            // handlers below never stack on one another.
            _beli.Click += (b, c) =>
            {
                tempJumlah = 1;
                Dialog dialog = new Dialog(this);
                // A window feature has to be requested before content is set, which is why this
                // comes before SetContentView on the dialog.
                dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                dialog.Window.SetLayout(WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);
                View view = this.LayoutInflater.Inflate(Resource.Layout.dialog_pesanBeli, null);
                // Back and outside touches do not close the dialog; only the No button or a
                // successful order does.
                dialog.SetCancelable(false);
                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetContentView(view);
                dialog.Show();

                Spinner spnUkuran = view.FindViewById<Spinner>(Resource.Id.spinnerUkuran);
                Spinner spnWarna = view.FindViewById<Spinner>(Resource.Id.spinnerWarna);
                Button buttonPlus = view.FindViewById<Button>(Resource.Id.buttonPlus);
                Button buttonMin = view.FindViewById<Button>(Resource.Id.buttonMin);
                TextView txtJumlah = view.FindViewById<TextView>(Resource.Id.textViewJumlah);

                // There is no upper limit on the quantity.
                buttonPlus.Click += (sender, e) =>
                {
                    tempJumlah = tempJumlah + 1;
                    txtJumlah.Text = tempJumlah.ToString();
                };

                // Keeps the quantity at least 1; at 1 a toast is shown instead.
                buttonMin.Click += (sender, e) =>
                {
                    if (tempJumlah > 1) {
                        tempJumlah = tempJumlah - 1;
                        txtJumlah.Text = tempJumlah.ToString(); 
                    } else {
                        Toast.MakeText(this, "Jumlah sepatu minimal 1", ToastLength.Long).Show();
                    }
                };

                // Reads the size range from the text in uk: characters 0-1 are the smallest size
                // and characters 5-6 the largest. For example, "38 - 44" gives 38 and 44. A
                // shorter or non-numeric value throws and falls into the catch.
                try {
                    var teksUkuranAwal = crewMember.uk.Substring(0, 2);
                    var teksUkuranAkhir = crewMember.uk.Substring(5, 2);

                    int ukuranAwal = int.Parse(teksUkuranAwal);
                    int ukuranAkhir = int.Parse(teksUkuranAkhir);
                    int jumlahPilihan = 0;
                    // Counts the sizes from ukuranAwal to ukuranAkhir inclusive; for 38 to 44 that
                    // is 7.
                    for (int i = ukuranAwal; i <= ukuranAkhir; i++)
                    {
                        jumlahPilihan++;
                    }
                    // One more slot for the "Pilih ukuran" prompt at index 0, so 38 to 44 gives 8
                    // entries: the prompt, then 38 to 44.
                    jumlahPilihan++;
                    var arUkuran = new string[jumlahPilihan];
                    for (int j = 0; j < jumlahPilihan; j++)
                    {
                        if (j == 0)
                        {
                            arUkuran[j] = "Pilih ukuran";
                        }
                        else
                        {
                            arUkuran[j] = ukuranAwal.ToString();
                            // ukuranAwal is advanced in place here, so it no longer holds the
                            // smallest size after the loop.
                            ukuranAwal++;
                        }

                    }

                    var adapterUkuran = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arUkuran);
                    spnUkuran.Adapter = adapterUkuran;
                }
                catch {
                    
                    // A size text that cannot be parsed leaves a single message entry. The confirm
                    // handler recognises it by the word "Maaf" and blocks the order.
                    var arUkuran = new string[] { "Maaf untuk saat ini sandal belum bisa dipesan" };
                    var adapterUkuran = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arUkuran);
                    spnUkuran.Adapter = adapterUkuran;
                }

                // The colour spinner always starts with the "Pilih warna" prompt, followed by wrn
                // and the same leading run of non-empty warnaN counted earlier.
                if (tempBanyakWarna == 0){
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 1)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 2)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 3)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 4)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 5)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 6)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 7)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6, crewMember.warna7 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else if (tempBanyakWarna == 8)
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6, crewMember.warna7, crewMember.warna8 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }
                else
                {
                    var arWarna = new string[] { "Pilih warna", crewMember.wrn, crewMember.warna1, crewMember.warna2, crewMember.warna3, crewMember.warna4, crewMember.warna5, crewMember.warna6, crewMember.warna7, crewMember.warna8, crewMember.warna9 };

                    var adapterWarna = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, arWarna);
                    spnWarna.Adapter = adapterWarna;
                }


                Button buttonYes = view.FindViewById<Button>(Resource.Id.buttonYes);
                Button buttonNo = view.FindViewById<Button>(Resource.Id.buttonNo);

                // The order is checked in this sequence: size prompt, unparseable size, colour
                // prompt, then zero quantity. Only when all pass is the request sent.
                buttonYes.Click += async (sender, e) =>
                {
                    // The prompt entries are detected by the substrings "Pilih" and "Maaf" in the
                    // selected text, not by their position in the spinner.
                    if (spnUkuran.SelectedItem.ToString().Contains("Pilih")){
                        Toast.MakeText(this, "Silahkan pilih ukuran sepatu", ToastLength.Long).Show();
                    }
                    else if (spnUkuran.SelectedItem.ToString().Contains("Maaf"))
                    {
                        Toast.MakeText(this, "Maaf untuk saat ini belum bisa pesan sandal", ToastLength.Long).Show();
                    }
                    else if (spnWarna.SelectedItem.ToString().Contains("Pilih"))
                    {
                        Toast.MakeText(this, "Silahkan pilih warna sepatu", ToastLength.Long).Show();
                    }
                    else if (txtJumlah.Text == "0")
                    {
                        Toast.MakeText(this, "Jumlah sepatu minimal 1", ToastLength.Long).Show();
                    }
                    else
                    {
                        AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true);
                        // Supplies the user name, the first segment of the cart request.
                        AppPreferences ap = new AppPreferences(CrewMemberProfileActivity.mContext);

                        try
                        {
                            CekPoke hasilBeli = new CekPoke();
                            // The price is truncated toward zero for the request; for example
                            // "150000.75" becomes 150000.
                            int intHarga = (int)double.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture);
                            // Path segments in order: user, shoe name, colour, size, whole price,
                            // quantity, and a fixed "ini_mobile" marker. The user, name and colour
                            // are escaped because they are free text.
                            url = "https://www.shoestore.example/store_2/api.php/tambah_keranjang/tb_pesantmpbr/"
                                    + System.Uri.EscapeDataString(ap.getNamaUser()) + "/" + System.Uri.EscapeDataString(crewMember.nama) + "/" + System.Uri.EscapeDataString(spnWarna.SelectedItem.ToString()) + "/" + spnUkuran.SelectedItem.ToString() + "/"
                                    + intHarga + "/" + txtJumlah.Text + "/ini_mobile/";

                            // FetchBeli turns network errors into a status "0" reply, so here the
                            // catch mostly receives failures from parsing a body that is not valid
                            // JSON.
                            hasilBeli = JsonConvert.DeserializeObject<CekPoke>(await FetchBeli(url));
                            // Status "0" means the server refused the order or the request failed.
                            // The server's message is shown and the dialog stays open so the user
                            // can try again.
                            if (hasilBeli.status == "0")
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, hasilBeli.keterangan, ToastLength.Long).Show();
                            }
                            else
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, hasilBeli.keterangan, ToastLength.Long).Show();
                                dialog.Dismiss();

                                // On success the cart screen opens and this screen is finished, so
                                // going back from the cart does not return here.
                                Intent intentKeranjang = new Intent(this, typeof(Keranjang));
                                intentKeranjang.SetFlags(ActivityFlags.NewTask);
                                this.StartActivity(intentKeranjang);
                                Finish();
                            }
                        }
                        catch
                        {
                            // Dismisses the HUD so the screen is not left blocked, then tells the
                            // user the connection was lost.
                            AndHUD.Shared.Dismiss(this);

                            int intHarga = (int)double.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture);
                            url = "https://www.shoestore.example/store_2/api.php/tambah_keranjang/tb_pesantmpbr/"
                                    + ap.getNamaUser() + "/" + crewMember.nama + "/" + spnWarna.SelectedItem.ToString() + "/" + spnUkuran.SelectedItem.ToString() + "/"
                                    + intHarga + "/" + txtJumlah.Text + "/";
                            Toast.MakeText(this, "Internet terputus, mohon ulangi kembali", ToastLength.Long).Show();
                        }
                    }
                };

                // Closes the dialog without ordering. The quantity is reset the next time the
                // dialog opens.
                buttonNo.Click += (sender, e) =>
                {
                    dialog.Dismiss();
                };
            };

        }

        /// <summary>
        /// Picasso transformation that crops an image to its centred square.
        /// </summary>
        public class CropSquareTransformation : Java.Lang.Object, ITransformation
        {
            public Bitmap Transform(Bitmap source)
            {
                // The side of the square is the shorter edge, and the offsets centre it; for
                // example 400x300 gives size 300, x 50, y 0.
                int size = Math.Min(source.Width, source.Height);

                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;
                Bitmap result = Bitmap.CreateBitmap(source, x, y, size, size);
                // When the crop covers the whole bitmap, CreateBitmap can return source itself, so
                // recycling it then would destroy the result.
                if (result != source)
                {
                    source.Recycle();
                }
                return result;
            }

            /// <summary>
            /// Picasso uses this key to tell transformed images apart in its cache, so it should
            /// change if the transformation changes.
            /// </summary>
            public string Key
            {
                get
                {
                    return "square()";
                }
            }
        }
        /// <summary>
        /// The action bar up arrow closes this screen; any other item goes to the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {

                case Android.Resource.Id.Home:
                    this.Finish();
                    return true;

            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Opens the reconnect screen, passing the name of this screen in the "activity" extra, and
        /// finishes this one. Callers return right after calling it.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            Intent newIntent = new Intent(this, typeof(InternetReconnect));
            newIntent.PutExtra("activity", namaActivity);
            this.StartActivity(newIntent);
            Finish();
        }

        /// <summary>
        /// GET for the add-to-cart request. Any failure is swallowed and turned into a fallback
        /// JSON reply, so the caller always has a body to parse.
        /// </summary>
        private static async Task<string> FetchBeli(string url)
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "GET";
            try
            {
                using (var response = await httpWebRequest.GetResponseAsync())
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {

                    return streamReader.ReadToEnd();
                }
            }
            catch
            {
                // Json.NET accepts the single-quoted names and values, so this parses to a CekPoke
                // with status "0" and a retry message.
                return "{'status':'0','keterangan':'Coba kembali'}";
            }
        }

        /// <summary>
        /// GET for the lookup requests. Unlike FetchBeli it rethrows, so the try blocks in OnCreate
        /// decide what a failure does.
        /// </summary>
        private static async Task<string> FetchUserAsync(string url)
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "GET";
            try
            {
                using (var response = await httpWebRequest.GetResponseAsync())
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {

                    return streamReader.ReadToEnd();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the slider's URL list from fotou followed by the leading run of non-empty warna1
        /// to warna9, stopping at the first empty or null one; with fotou, warna1 and warna2 set,
        /// three URLs are loaded. Finally, it dismisses the HUD that OnCreate showed.
        /// </summary>
        public async Task loadImageAsync(MultiImageView _macaw, CrewMemberWarna crewWarna)
        {
            // Each branch checks the next colour field, so a gap ends the list even when later
            // fields are filled.
            if (crewWarna.warna1 == "" || crewWarna.warna1 == null)
            {
                try
                {
                    // The main photo, fotou, always comes first in the slider.
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna2 == "" || crewWarna.warna2 == null)
            {
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna3 == "" || crewWarna.warna3 == null){
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna2});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna4 == "" || crewWarna.warna4 == null){
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna3});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna5 == "" || crewWarna.warna5 == null){ 
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna3,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna4});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna6 == "" || crewWarna.warna6 == null) {
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna3,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna4,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna5});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna7 == "" || crewWarna.warna7 == null){
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna3,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna4,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna5,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna6});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna8 == "" || crewWarna.warna8 == null) {
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna3,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna4,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna5,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna6,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna7});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else if (crewWarna.warna9 == "" || crewWarna.warna9 == null){
                try
                {
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna3,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna4,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna5,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna6,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna7,
                        "https://www.shoestore.example/images/galeri/" + crewWarna.warna8});
                } catch
                {
                    internetRecon("Galeri");
                }
            } else {
                // All nine colour fields are filled, so the slider gets ten URLs.
                try { 
                    _macaw.LoadImageList(new string[] {
                    "https://www.shoestore.example/images/galeri/" + crewWarna.fotou,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna1,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna2,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna3,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna4,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna5,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna6,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna7,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna8,
                    "https://www.shoestore.example/images/galeri/" + crewWarna.warna9});
                } catch {
                    internetRecon("Galeri");
                }
            }

            // Reached after the image list is handed to the slider, even when a branch above has
            // called internetRecon.
            AndHUD.Shared.Dismiss();
        }
    }
}
