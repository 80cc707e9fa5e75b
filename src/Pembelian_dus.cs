/*
 * Drives the wholesale (box) purchase screen. On create it fetches the shoe list into a spinner,
 * shows the selected shoe's photo and loads that shoe's assortments into a RecyclerView through
 * the static BagiDataDus holder; changing the spinner repeats the load and swaps the adapter.
 * Tapping an assortment opens a modal dialog that fetches its detail and colours, lets the user
 * set a box count and colour, and sends an add-to-cart request, moving to KeranjangDus on success.
 * id_sepatu and tempJumlah carry state from the list to the dialog. Most network failures go
 * through internetRecon, which opens InternetReconnect and closes this activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using System.IO;
using System.Net;
using RalriRa.KumpulanClass;
using Square.Picasso;
using AndroidHUD;
using Java.IO;
using Newtonsoft.Json;

namespace RalriRa
{
    [Activity(Label = "Pembelian Grosir", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Pembelian_dus : Activity
    {
        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private Pembelian_dus_RecyclerViewAdapter _adapter;
        private MyActionBarDrawerToggle _drawerToggle;
        EditText _sesuatu;

        /// <summary>
        /// These three arrays are index-aligned with dataSepatu and with the spinner positions, so
        /// one spinner index reads a shoe's name, id and photo file together.
        /// </summary>
        List<Ambil_Nama_Sepatu_Assortment> dataSepatu;
        string[] arrKumpulanNamaSepatu;
        string[] arrKumpulanIdSepatu;
        string[] arrKumpulanFotou;
        ImageView fotoProduk;

        string[] arrWarna;

        /// <summary>
        /// Id of the shoe currently selected in the spinner. OnCreate and the spinner handler set
        /// it, and OnItemClick reads it for its request URLs.
        /// </summary>
        int id_sepatu;

        /// <summary>
        /// Box count of the open purchase dialog. It is reset to 1 for each dialog and never drops
        /// below 1 through the minus button.
        /// </summary>
        int tempJumlah=1;

        ProgressDialog _progressDialog;
        /// <summary>
        /// As async void, this returns to Android at the first await and resumes on the UI thread,
        /// so later view updates are done on the main thread. Every exit path dismisses the
        /// progress dialog except when the first try-catch reports an error and execution
        /// continues.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // Create your application here
            SetContentView(Resource.Layout.Pembelian_dus);

            ActionBar.SetIcon(Resource.Drawable.Icon);

            _sesuatu = FindViewById<EditText>(Resource.Id.etSesuatu);
            fotoProduk = FindViewById<ImageView>(Resource.Id.fotoProduk);

            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();

            // The activity attribute locks portrait orientation, so in practice the vertical
            // layout manager is the one chosen.
            _layoutManager = Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait ?
                                        new LinearLayoutManager(this, LinearLayoutManager.Vertical, false) :
                                        new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);

            // If the RecyclerView cannot be found or set up, the user is sent to the reconnect
            // screen with "MainActivity" as the caller name.
            try 
            {
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);

                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch
            {
                internetRecon("MainActivity");
            }

            Spinner spnPilihSepatu = this.FindViewById<Spinner>(Resource.Id.spnPilihSepatu);

            var url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_nama_sepatu_assortment/";
            try
            {
                // The fetch helper rethrows network errors, so this catch covers both failed
                // requests and JSON that cannot be parsed.
                dataSepatu = JsonConvert.DeserializeObject<List<Ambil_Nama_Sepatu_Assortment>>(await FetchAmbilSemuaNamaSepatu(url));
            }
            catch
            {
                _progressDialog.Dismiss();
                internetRecon("PembelianDus");
                return;
            }

            int jum = dataSepatu.Count;
            arrKumpulanNamaSepatu = new string[jum];
            arrKumpulanIdSepatu = new string[jum];
            arrKumpulanFotou = new string[jum];

            for (int i = 0; i < jum; i++)
            {
                arrKumpulanIdSepatu[i] = dataSepatu[i].id_sepatu;
                arrKumpulanNamaSepatu[i] = dataSepatu[i].nama;
                arrKumpulanFotou[i] = dataSepatu[i].fotou;
            }


            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, arrKumpulanNamaSepatu);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spnPilihSepatu.Adapter = adapter;

            // Setting a non-empty adapter makes the spinner select position 0. An empty list
            // leaves -1, and the method then stops with no list, photo or selection handler.
            int urutan = spnPilihSepatu.SelectedItemPosition;
            if (urutan < 0)
            {
                _progressDialog.Dismiss();
                return;
            }

            // The photo URL is a fixed base plus the file name from the server. Picasso loads it
            // asynchronously, scaled and center-cropped to 250×250.
            string alamatFoto = "https://www.shoeshop.example/images/galeri/" + arrKumpulanFotou[urutan];

            Square.Picasso.Picasso.With(Android.App.Application.Context).Load(alamatFoto).Resize(250, 250).CenterCrop().Into(fotoProduk);

            //------------------------------------------------------------

            string[] priceArry = new string[3];
            for (int k = 0; k < priceArry.Length; k++)
            {
                priceArry[k] = (k + 1).ToString();
            }
            var sadapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, priceArry);
            sadapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            urutan = spnPilihSepatu.SelectedItemPosition;

            // Server ids must be decimal integer text; int.Parse here sits outside any try block.
            id_sepatu = int.Parse(arrKumpulanIdSepatu[urutan]);

            try
            {
                // The list for page "1" is stored in the static holder, so it stays around after
                // this activity instance.
                BagiDataDus.ManifestData = await Pembelian_dus_ambil_data.AmbilSemuaDataAssortmentSepatu(id_sepatu.ToString(), 1.ToString());
            }
            catch
            {
                _progressDialog.Dismiss();
                internetRecon("PembelianDus");
                return;
            }

            try
            {
                _adapter = new Pembelian_dus_RecyclerViewAdapter(BagiDataDus.ManifestData, this.Resources);
                // Row taps arrive at OnItemClick with the row's 0-based position.
                _adapter.ItemClick += OnItemClick;

                _recyclerView.SetAdapter(_adapter);
            }
            catch
            {
                internetRecon("MainActivity");
            }

            // The handler is attached only after the first load finishes. It shares urutan and
            // alamatFoto with the code above through the closure.
            spnPilihSepatu.ItemSelected += async (b, c) =>
            {
                urutan = spnPilihSepatu.SelectedItemPosition;
                id_sepatu = int.Parse(arrKumpulanIdSepatu[urutan]);
                alamatFoto = "https://www.shoeshop.example/images/galeri/" + arrKumpulanFotou[urutan];

                Square.Picasso.Picasso.With(Android.App.Application.Context).Load(alamatFoto).Resize(250, 250).CenterCrop().Into(fotoProduk);

                try
                {
                    // A failure here opens the reconnect screen without dismissing the progress
                    // dialog, which has already been dismissed by this point.
                    BagiDataDus.ManifestData = await Pembelian_dus_ambil_data.AmbilSemuaDataAssortmentSepatu(id_sepatu.ToString(), 1.ToString());
                }
                catch
                {
                    internetRecon("PembelianDus");
                    return;
                }
                // The fetched list must have at least one entry with a non-null nama, because its
                // first element is read here.
                string sss = BagiDataDus.ManifestData[0].nama.ToString();
                _adapter = new Pembelian_dus_RecyclerViewAdapter(BagiDataDus.ManifestData, this.Resources);
                _adapter.ItemClick += OnItemClick;

                // Passing true removes and recycles the old rows instead of reusing them with the
                // new adapter.
                _recyclerView.SwapAdapter(_adapter, true);

            };

            _progressDialog.Dismiss();
         }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                // The up arrow in the action bar closes this activity rather than moving to a
                // declared parent.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Builds the purchase dialog step by step. It fetches the assortment detail, wires the
        /// quantity buttons, fetches the colour list into the spinner, and only then wires Beli and
        /// Batal. Any step that fails before the end returns early, and the handlers after it are
        /// never attached.
        /// </summary>
        private async void OnItemClick(object sender, int position)
        {
            //// Bikin Dialog
            tempJumlah = 1;
            Android.App.Dialog dialog = new Android.App.Dialog(this);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View dialogView = LayoutInflater.Inflate(Resource.Layout.DialogPembeliDus, null);
             // Back and outside touches cannot close the dialog, so it closes only through the
             // Batal and Beli handlers.
             dialog.SetCancelable(false);
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetContentView(dialogView);
            dialog.Show();

            Spinner spnWarna = dialogView.FindViewById<Spinner>(Resource.Id.wwww);
            Button btnTambah = dialogView.FindViewById<Button>(Resource.Id.btnTambah);
            Button btnKurang = dialogView.FindViewById<Button>(Resource.Id.btnKurang);
            TextView txtJumlah = dialogView.FindViewById<TextView>(Resource.Id.txtJumlah);
            Button btnBatal = dialogView.FindViewById<Button>(Resource.Id.btnbatal);
            Button btnBeli = dialogView.FindViewById<Button>(Resource.Id.btnbeli);
            TextView txtAssortment = dialogView.FindViewById<TextView>(Resource.Id.txtAssortment);

            Ambil_Data_Assortment assortment = new Ambil_Data_Assortment();

            // The adapter position starts at 0 but the server expects a 1-based order, so tapping
            // the third row (position 2) requests order 3.
            int posisiKu = position + 1;
                var url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_assortment_dari_urutan/assortment_detail/" + id_sepatu.ToString() + "/" + posisiKu.ToString()+"/";
                try
                {
                    // A progress value of -1 shows an indeterminate spinner, and the black mask
                    // blocks touches. The HUD stays up across both fetches and is dismissed only
                    // after the colour spinner is filled.
                    AndHUD.Shared.Show(this, "Mengambil data...", -1, MaskType.Black);
                    assortment = JsonConvert.DeserializeObject<Ambil_Data_Assortment>(await FetchAmbilAssortmentDetail(url));

                    txtAssortment.Text = assortment.nama;
                }
                catch (WebException e)
                {
                    // Response is null when the request failed before any HTTP reply, so the
                    // null-conditional leaves statusCode null.
                    HttpWebResponse response = ((HttpWebResponse)e.Response);
                    string statusCode = response?.StatusCode.ToString();

                    internetRecon("dus");
                    return;
                }

            //--------------------------------------------

                btnTambah.Click += (b, c) => {
                    tempJumlah++;
                    txtJumlah.Text = tempJumlah.ToString();
                };

                btnKurang.Click += (b, c) =>
                {
                    // The count never goes below 1; a press at 1 only shows a toast.
                    if (tempJumlah > 1)
                    {
                        tempJumlah--;
                        txtJumlah.Text = tempJumlah.ToString();
                    }
                    else
                    {
                        Toast.MakeText(this, "Jumlah dus minimal 1", ToastLength.Short).Show();
                    }
                };

                //--------------------------------------------

                Ambil_Data_Assortment dataWarna = new Ambil_Data_Assortment();

                url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_warna_sepatu_dus/galeri/" + id_sepatu;
                try
                {
                    dataWarna = JsonConvert.DeserializeObject<Ambil_Data_Assortment>(await FetchAmbilWarna(url));

                    string gabunganWarna = "";
                    // Builds the spinner options as the "Pilih Warna" placeholder followed by
                    // warna1 onward, stopping at the first null. For example, warna1="Merah",
                    // warna2="Hitam" and warna3=null give {"Pilih Warna","Merah","Hitam"}, and any
                    // colours after that null are ignored. A null warna1 gives the placeholder
                    // plus an empty entry.
                    string[] pilihanWarna = { "Pilih Warna", "" };
                    for (int i = 0; i < 9; i++)
                    {
                        gabunganWarna = dataWarna.warna1;
                        if (dataWarna.warna1 != null)
                        {
                            gabunganWarna = dataWarna.warna1;
                            if (dataWarna.warna2 != null)
                            {
                                gabunganWarna = gabunganWarna + ", " + dataWarna.warna2;
                                if (dataWarna.warna3 != null)
                                {
                                    gabunganWarna = gabunganWarna + ", " + dataWarna.warna3;
                                    if (dataWarna.warna4 != null)
                                    {
                                        gabunganWarna = gabunganWarna + ", " + dataWarna.warna4;
                                        if (dataWarna.warna5 != null)
                                        {
                                            gabunganWarna = gabunganWarna + ", " + dataWarna.warna5;
                                            if (dataWarna.warna6 != null)
                                            {
                                                gabunganWarna = gabunganWarna + ", " + dataWarna.warna6;
                                                if (dataWarna.warna7 != null)
                                                {
                                                    gabunganWarna = gabunganWarna + ", " + dataWarna.warna7;
                                                    if (dataWarna.warna8 != null)
                                                    {
                                                        gabunganWarna = gabunganWarna + ", " + dataWarna.warna8;
                                                        if (dataWarna.warna9 != null)
                                                        {
                                                            gabunganWarna = gabunganWarna + ", " + dataWarna.warna9;
                                                            pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3, dataWarna.warna4, dataWarna.warna5, dataWarna.warna6, dataWarna.warna7, dataWarna.warna8, dataWarna.warna9 };
                                                        }
                                                        else
                                                        {
                                                            pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3, dataWarna.warna4, dataWarna.warna5, dataWarna.warna6, dataWarna.warna7, dataWarna.warna8 };
                                                        }
                                                    }
                                                    else
                                                    {
                                                        pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3, dataWarna.warna4, dataWarna.warna5, dataWarna.warna6, dataWarna.warna7 };
                                                    }
                                                }
                                                else
                                                {
                                                    pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3, dataWarna.warna4, dataWarna.warna5, dataWarna.warna6 };
                                                }
                                            }
                                            else
                                            {
                                                pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3, dataWarna.warna4, dataWarna.warna5 };
                                            }
                                        }
                                        else
                                        {
                                            pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3, dataWarna.warna4 };
                                        }
                                    }
                                    else
                                    {
                                        pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2, dataWarna.warna3 };
                                    }
                                }
                                else
                                {
                                    pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1, dataWarna.warna2 };
                                }
                            }
                            else
                            {
                                pilihanWarna = new string[] { "Pilih Warna", dataWarna.warna1 };
                            }
                        }
                        else
                        {
                            pilihanWarna = new string[] { "Pilih Warna", "" };
                        }
                    }

                    var arrAdapterWarna = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, pilihanWarna);
                    spnWarna.Adapter = arrAdapterWarna;
                    AndHUD.Shared.Dismiss(this);

                }
                catch (WebException e)
                {
                    string errorJSON;

                    HttpWebResponse response = ((HttpWebResponse)e.Response);
                    string statusCode = response?.StatusCode.ToString();

                    errorJSON = "{\'errorMessage\':\'" + statusCode + "\'}";

                    internetRecon("dus");
                    return;
                }


            btnBeli.Click += async (b, c) =>
            {
                // The quantity sent is txtJumlah's text, which the plus and minus handlers set
                // from tempJumlah. Text that still contains "Jumlah" is treated as no quantity
                // chosen.
                if (!txtJumlah.Text.Contains("Jumlah"))
                {
                    // The placeholder entry "Pilih Warna" contains "Pilih", so it is rejected. Any
                    // colour name containing that word would be rejected the same way.
                    if (!spnWarna.SelectedItem.ToString().Contains("Pilih"))
                    {
                        AppPreferences ap = new AppPreferences(Android.App.Application.Context);

                        AmbilKeterangan hasil = new AmbilKeterangan();
                        // Path segments in order: user name, shoe id, 1-based assortment order,
                        // quantity text, colour, and a fixed trailing segment.
                        url = "https://www.shoeshop.example/lanrono_2/api.php/tambah_keranjang_dus/tb_dus/" + ap.getNamaUser() + "/" + id_sepatu.ToString() + "/" + posisiKu.ToString() + "/" + txtJumlah.Text + "/" + spnWarna.SelectedItem.ToString() + "/ini_mobile";
                        try
                        {
                            AndHUD.Shared.Show(this, "Mengambil data...", -1, MaskType.Black);
                            // FetchUserAsync turns network failures into a status "0" JSON reply,
                            // so a lost connection appears as a toast instead of reaching the
                            // catch below.
                            hasil = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                            // Status "0" means the item was not added: show the server message and
                            // stay on this screen. Any other status opens the wholesale cart and
                            // closes this activity.
                            if (hasil.status == "0")
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, hasil.keterangan.ToString(), ToastLength.Short).Show();
                                dialog.Dismiss();

                            }
                            else
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, hasil.keterangan.ToString(), ToastLength.Short).Show();
                                dialog.Dismiss();
                                var intent = new Intent(this, typeof(KeranjangDus));
                                intent.SetFlags(ActivityFlags.NewTask);
                                StartActivity(intent);
                                Finish();
                            }

                        }
                        catch
                        {
                            // Reached mainly when the reply cannot be parsed or has no keterangan
                            // field.
                            Toast.MakeText(this, "Terjadi kesalaham saat mengirim data, silahkan coba lagi", ToastLength.Short).Show();
                        }

                    }
                    else
                    {
                        Toast.MakeText(this, "Silahkan pilih warna sepatu yang akan anda beli", ToastLength.Short).Show();
                    }

                }
                else
                {
                    Toast.MakeText(this, "Silahkan pilih jumlah dus yang akan anda beli", ToastLength.Short).Show();
                }
            };

            btnBatal.Click += (b, c) =>
            {
                dialog.Dismiss();
            };
            //--------------------------------------------
            }

        /// <summary>
        /// Passes the caller's name as the "activity" extra (values used here include
        /// "MainActivity", "PembelianDus" and "dus"), then closes this screen so it is not left
        /// beneath the reconnect screen.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            var intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", namaActivity);
            this.StartActivity(intent);
            Finish();
        }

        public void tutupGaleri()
        {
            Finish();
        }

        

        /// <summary>
        /// Unlike the three fetchers below, this one never throws. On any error it returns
        /// single-quoted JSON with status "0", which Json.NET accepts.
        /// </summary>
        private async Task<String> FetchUserAsync(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                // HttpWebRequest throws WebException for non-success HTTP status codes as well as
                // for connection errors. The body is read synchronously once the response arrives.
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
                return "{\'status\':\'0\',\'keterangan\':\'Internet Putus, coba lagi\'}";
            }
        }

        /// <summary>
        /// The bare rethrow keeps the original exception and stack trace, so the caller's catch
        /// decides how to handle the failure.
        /// </summary>
        private async Task<String> FetchAmbilSemuaNamaSepatu(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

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
                throw;
            }
        }

        private async Task<String> FetchAmbilAssortmentDetail(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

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
                throw;
            }
        }

        private async Task<String> FetchAmbilWarna(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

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
                throw;
            }
        }
    }

    /// <summary>
    /// Process-wide holder for the most recently fetched assortment list. It is overwritten on each
    /// spinner change and outlives the activity that filled it.
    /// </summary>
    static class BagiDataDus
    {
        public static List<Ambil_Data_Assortment> ManifestData { get; set; }
    }
}
