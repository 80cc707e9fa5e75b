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

        List<Ambil_Nama_Sepatu_Assortment> dataSepatu;
        string[] arrKUmpulanNamaSepatu;
        string[] arrKUmpulanIdSepatu;
        string[] arrKUmpulanFotou;
        ImageView fotoProduk;

        string[] arrWarna;

        int id_sepatu;

        int tempJumlah=1;

        ProgressDialog _progressDialog;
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

            _layoutManager = Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait ?
                                        (RecyclerView.LayoutManager)new LinearLayoutManager(this, LinearLayoutManager.Vertical, false) :
                                        (RecyclerView.LayoutManager)new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);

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
                dataSepatu = JsonConvert.DeserializeObject<List<Ambil_Nama_Sepatu_Assortment>>(await FetchAmbilSemuaNamaSepatu(url));
            }
            catch
            {
                _progressDialog.Dismiss();
                internetRecon("PembelianDus");
                return;
            }

            int jum = dataSepatu.Count;
            arrKUmpulanNamaSepatu = new string[jum];
            arrKUmpulanIdSepatu = new string[jum];
            arrKUmpulanFotou = new string[jum];

            for (int i = 0; i < jum; i++)
            {
                arrKUmpulanIdSepatu[i] = dataSepatu[i].id_sepatu;
                arrKUmpulanNamaSepatu[i] = dataSepatu[i].nama;
                arrKUmpulanFotou[i] = dataSepatu[i].fotou;
            }


            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, arrKUmpulanNamaSepatu);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spnPilihSepatu.Adapter = adapter;

            int urutan = spnPilihSepatu.SelectedItemPosition;
            if (urutan < 0)
            {
                _progressDialog.Dismiss();
                return;
            }

            string alamatFoto = "https://www.shoeshop.example/images/galeri/" + arrKUmpulanFotou[urutan];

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

            id_sepatu = int.Parse(arrKUmpulanIdSepatu[urutan]);

            try
            {
                BagiDataDus.ManifestData = await Pembelian_dus_ambil_data.AmbilSemuaDataAssortmentSepatuX(id_sepatu.ToString(), 1.ToString());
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
                _adapter.ItemClick += OnItemClick;

                _recyclerView.SetAdapter(_adapter);
            }
            catch
            {
                internetRecon("MainActivity");
            }

            spnPilihSepatu.ItemSelected += async (b, c) =>
            {
                urutan = spnPilihSepatu.SelectedItemPosition;
                id_sepatu = int.Parse(arrKUmpulanIdSepatu[urutan]);
                alamatFoto = "https://www.shoeshop.example/images/galeri/" + arrKUmpulanFotou[urutan];

                Square.Picasso.Picasso.With(Android.App.Application.Context).Load(alamatFoto).Resize(250, 250).CenterCrop().Into(fotoProduk);

                try
                {
                    BagiDataDus.ManifestData = await Pembelian_dus_ambil_data.AmbilSemuaDataAssortmentSepatuX(id_sepatu.ToString(), 1.ToString());
                }
                catch
                {
                    internetRecon("PembelianDus");
                    return;
                }
                string sss = BagiDataDus.ManifestData[0].nama.ToString();
                _adapter = new Pembelian_dus_RecyclerViewAdapter(BagiDataDus.ManifestData, this.Resources);
                _adapter.ItemClick += OnItemClick;

                _recyclerView.SwapAdapter(_adapter, true);

            };

            _progressDialog.Dismiss();
         }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        private async void OnItemClick(object sender, int position)
        {
            //// Bikin Dialog
            tempJumlah = 1;
            Android.App.Dialog dialog = new Android.App.Dialog(this);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View dialogView = LayoutInflater.Inflate(Resource.Layout.DialogPembeliDus, null);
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

            Ambil_Data_Assortment supp = new Ambil_Data_Assortment();

            int posisiKu = position + 1;
                var url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_assortment_dari_urutan/assortment_detail/" + id_sepatu.ToString() + "/" + posisiKu.ToString()+"/";
                try
                {
                    AndHUD.Shared.Show(this, "Mengambil data...", -1, MaskType.Black);
                    supp = JsonConvert.DeserializeObject<Ambil_Data_Assortment>(await FetchAmbilAssortmentDetail(url));

                    txtAssortment.Text = supp.nama;
                }
                catch (WebException e)
                {
                    HttpWebResponse response = ((HttpWebResponse)e.Response);
                    string cde = response?.StatusCode.ToString();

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

                Ambil_Data_Assortment arrwarna = new Ambil_Data_Assortment();

                url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_warna_sepatu_dus/galeri/" + id_sepatu;
                try
                {
                    arrwarna = JsonConvert.DeserializeObject<Ambil_Data_Assortment>(await FetchAmbilWarna(url));

                    string konStrv = "";
                    string[] arrwarnaaa = { "Pilih Warna", "" };
                    for (int i = 0; i < 9; i++)
                    {
                        konStrv = arrwarna.warna1;
                        if (arrwarna.warna1 != null)
                        {
                            konStrv = arrwarna.warna1;
                            if (arrwarna.warna2 != null)
                            {
                                konStrv = konStrv + ", " + arrwarna.warna2;
                                if (arrwarna.warna3 != null)
                                {
                                    konStrv = konStrv + ", " + arrwarna.warna3;
                                    if (arrwarna.warna4 != null)
                                    {
                                        konStrv = konStrv + ", " + arrwarna.warna4;
                                        if (arrwarna.warna5 != null)
                                        {
                                            konStrv = konStrv + ", " + arrwarna.warna5;
                                            if (arrwarna.warna6 != null)
                                            {
                                                konStrv = konStrv + ", " + arrwarna.warna6;
                                                if (arrwarna.warna7 != null)
                                                {
                                                    konStrv = konStrv + ", " + arrwarna.warna7;
                                                    if (arrwarna.warna8 != null)
                                                    {
                                                        konStrv = konStrv + ", " + arrwarna.warna8;
                                                        if (arrwarna.warna9 != null)
                                                        {
                                                            konStrv = konStrv + ", " + arrwarna.warna9;
                                                            arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3, arrwarna.warna4, arrwarna.warna5, arrwarna.warna6, arrwarna.warna7, arrwarna.warna8, arrwarna.warna9 };
                                                        }
                                                        else
                                                        {
                                                            arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3, arrwarna.warna4, arrwarna.warna5, arrwarna.warna6, arrwarna.warna7, arrwarna.warna8 };
                                                        }
                                                    }
                                                    else
                                                    {
                                                        arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3, arrwarna.warna4, arrwarna.warna5, arrwarna.warna6, arrwarna.warna7 };
                                                    }
                                                }
                                                else
                                                {
                                                    arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3, arrwarna.warna4, arrwarna.warna5, arrwarna.warna6 };
                                                }
                                            }
                                            else
                                            {
                                                arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3, arrwarna.warna4, arrwarna.warna5 };
                                            }
                                        }
                                        else
                                        {
                                            arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3, arrwarna.warna4 };
                                        }
                                    }
                                    else
                                    {
                                        arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2, arrwarna.warna3 };
                                    }
                                }
                                else
                                {
                                    arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1, arrwarna.warna2 };
                                }
                            }
                            else
                            {
                                arrwarnaaa = new string[] { "Pilih Warna", arrwarna.warna1 };
                            }
                        }
                        else
                        {
                            arrwarnaaa = new string[] { "Pilih Warna", "" };
                        }
                    }

                    var arrAdapterWarna = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, arrwarnaaa);
                    spnWarna.Adapter = arrAdapterWarna;
                    AndHUD.Shared.Dismiss(this);

                }
                catch (WebException e)
                {
                    string errorJSON;

                    HttpWebResponse response = ((HttpWebResponse)e.Response);
                    string cde = response?.StatusCode.ToString();

                    errorJSON = "{\'errorMessage\':\'" + cde + "\'}";

                    internetRecon("dus");
                    return;
                }


            btnBeli.Click += async (b, c) =>
            {
                if (!txtJumlah.Text.ToString().Contains("Jumlah"))
                {
                    if (!spnWarna.SelectedItem.ToString().Contains("Pilih"))
                    {
                        AppPreferences ap = new AppPreferences(Android.App.Application.Context);

                        AmbilKeterangan dataCrew = new AmbilKeterangan();
                        url = "https://www.shoeshop.example/lanrono_2/api.php/tambah_keranjang_dus/tb_dus/" + ap.getNamaUser() + "/" + id_sepatu.ToString() + "/" + posisiKu.ToString() + "/" + txtJumlah.Text.ToString() + "/" + spnWarna.SelectedItem.ToString() + "/ini_mobile";
                        try
                        {
                            AndHUD.Shared.Show(this, "Mengambil data...", -1, MaskType.Black);
                            dataCrew = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                            if (dataCrew.status == "0")
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, dataCrew.keterangan.ToString(), ToastLength.Short).Show();
                                dialog.Dismiss();

                            }
                            else
                            {
                                AndHUD.Shared.Dismiss(this);
                                Toast.MakeText(this, dataCrew.keterangan.ToString(), ToastLength.Short).Show();
                                dialog.Dismiss();
                                var intentx = new Intent(this, typeof(KeranjangDus));
                                intentx.SetFlags(ActivityFlags.NewTask);
                                StartActivity(intentx);
                                Finish();
                            }

                        }
                        catch
                        {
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

        public void internetRecon(string x)
        {
            var intent = new Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", x);
            this.StartActivity(intent);
            Finish();
        }

        public void tutupGaleri()
        {
            Finish();
        }

        

        private async Task<String> FetchUserAsync(string url)
        {
            string outputApa;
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
                outputApa = "{\'status\':\'0\',\'keterangan\':\'Internet Putus, coba lagi\'}";
                return outputApa;
            }
        }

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

    static class BagiDataDus
    {
        public static List<Ambil_Data_Assortment> ManifestData { get; set; }
    }
}
