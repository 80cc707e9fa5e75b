/*
 * Fetches a user's box cart from a web API and shows it in a RecyclerView. Ambil_Data_Keranjang
 * builds the request URL, FetchUserAsync performs the GET and returns the raw body, and Newtonsoft
 * turns that body into KeranjangDus_isi_list_member records. The adapter binds each record to a
 * KeranjangDusMemberViewHolder. It formats the price as rupiah and loads the photo through
 * Picasso, cropped to a square. Taps from the holder's item, delete, plus and minus controls are
 * passed back out as events that carry the row position.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;
using Java.Util.Logging;
using RalriRa.Resources;
using System.IO;
using System.Net;
using Square.Picasso;
using System.Net.Http;
using Newtonsoft.Json;
using System.Globalization;





namespace RalriRa
{
    /// <summary>
    /// The list lives in a static property, so every reader and writer in the process shares one
    /// list; it stays null until something assigns it.
    /// </summary>
    static class BagiDataKeranjangDUS
    {
        public static List<KeranjangDus_isi_list_member> KeranjangDus_isi_list { get; set; }
    }



    public class KeranjangDus_isi_list
    {

        /// <summary>
        /// The username is appended to the path without encoding, so characters like '/', '?' or
        /// spaces change the request path. Any fetch failure reaches the caller.
        /// </summary>
        public static async Task<List<KeranjangDus_isi_list_member>> Ambil_Data_Keranjang(string username)
        {
            string url = "https://www.tokosepatu.example/toko_2/api.php/ambil_keranjang_dus/tb_dus/" + username;
            var response = await FetchUserAsync(url);
            // A body that is not a JSON array throws here.
            return JsonConvert.DeserializeObject<List<KeranjangDus_isi_list_member>>(response);
        }


        /// <summary>
        /// Every exception, from DNS failure to a non-2xx status (GetResponseAsync throws
        /// WebException for those), reaches the caller.
        /// </summary>
        private static async Task<string> FetchUserAsync(string url)
        {
            // The bare throw rethrows with the original stack trace, so the try/catch adds no
            // handling of its own.
            try
            {
                var httpReq = (HttpWebRequest)WebRequest.Create(url);
                httpReq.ContentType = "application/json";
                httpReq.Method = "GET";
                using (WebResponse response = await httpReq.GetResponseAsync())
                {
                    // Get the response stream  
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        // StreamReader detects the encoding from a byte order mark and otherwise
                        // reads UTF-8.
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                // Exception di get response misal ga konek ke server
                throw;
            }
        }
    }


    /// <summary>
    /// Every field is a string, including numeric ones; jumlah and harga are parsed only when a row
    /// is bound.
    /// </summary>
    public class KeranjangDus_isi_list_member
    {
        public string id_pesan { get; set; }
        public string racikan { get; set; }
        public string sepatu { get; set; }
        public string warna { get; set; }
        public string ukuran { get; set; }
        public string assort { get; set; }
        public string harga { get; set; }
        public string jumlah { get; set; }
        public string urlFoto { get; set; }
    }



    public class KeranjangDusMemberRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Holds the item count taken once in the constructor; later changes to the list do not
        /// update it.
        /// </summary>
        public int tempJumlahSekarang;

        public event EventHandler<int> ItemClick;
        public event EventHandler<int> HapusClick;
        public event EventHandler<int> TambahJumlah;
        public event EventHandler<int> KurangJumlah;
        private readonly List<KeranjangDus_isi_list_member> _crewMembers;
        private readonly ImageManager _imageManager;
        /// <summary>
        /// Initialised once, when the type is first used, from the application context. Picasso
        /// uses it, so it is not tied to any activity.
        /// </summary>
        public static Context mContext = Android.App.Application.Context;


       
        public KeranjangDusMemberRecyclerViewAdapter(List<KeranjangDus_isi_list_member> crewMembers, Android.Content.Res.Resources resources)
        {
            try
            {
                // A null list makes Count throw, and the catch turns that into 0.
                tempJumlahSekarang = crewMembers.Count;
            }
            catch
            {
                tempJumlahSekarang = 0;
            }
        
            _crewMembers = crewMembers;
            _imageManager = new ImageManager(resources);
        }

        public override int ItemCount
        {
            // Reads the list on each call, so RecyclerView sees additions and removals after it is
            // notified.
            get { return _crewMembers.Count; }
        }



        public override RecyclerView.ViewHolder OnCreateViewHolder(
            ViewGroup parent, int viewType)
        {


            // The holder receives the four callbacks by position, in the order item, delete,
            // decrease, increase. Reordering them would route each button to a different event.
            return new KeranjangDusMemberViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FotoViewKeranjangDus, parent, false), OnClick, buttonHapusdiklik, kurangJumlahnya, tambahJumlahnya);
        }

        public async override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            // Every holder here comes from OnCreateViewHolder, so the as cast matches.
            var viewHolder = holder as KeranjangDusMemberViewHolder;
            var crewMember = _crewMembers[position];

           




            // The parse and reprint normalises the count, for example "007" becomes "7". A null,
            // empty or non-integer jumlah throws here.
            viewHolder.Jumlah.Text = int.Parse(crewMember.jumlah).ToString();
            viewHolder.Nama.Text = crewMember.sepatu;
            viewHolder.NamaAssort.Text = "(" + crewMember.racikan + ")";

            viewHolder.Warna.Text = "Warna : " + crewMember.warna;
            viewHolder.Ukuran.Text = "Ukuran : " + crewMember.ukuran;
            viewHolder.Assort.Text = "Jumlah : " + crewMember.assort;

            CultureInfo culture = new CultureInfo("id-ID");
            decimal cost;

            // TryParse reads harga with the device's current culture, not id-ID; only the output
            // uses the id-ID currency format. A value that fails to parse, such as an empty
            // string, is shown unchanged.
            string hargaRupiah = decimal.TryParse(crewMember.harga, out cost) ? cost.ToString("C", culture) : crewMember.harga;
            viewHolder.Harga.Text = "Harga per-Dus : " + hargaRupiah;


            string url = "https://www.tokosepatu.example/images/galeri/" + crewMember.urlFoto;
            // Picasso loads the image asynchronously. A recycled holder's new request replaces the
            // pending one for the same ImageView, so a stale photo does not land in a reused row.
            Picasso.With(mContext).Load(url).Transform(new CropSquareTransformation()).Into(viewHolder.Photo);

        }

        /// <summary>
        /// This and the three relay methods below raise their event with the row position; with no
        /// subscriber the tap is dropped.
        /// </summary>
        void tambahJumlahnya(int position)
        {
            if (TambahJumlah != null)
            {
                TambahJumlah(this, position);
            }
        }


        void kurangJumlahnya(int position)
        {
            if (KurangJumlah != null)
            {
                KurangJumlah(this, position);
            }
        }


        void buttonHapusdiklik(int position)
        {
            if (HapusClick != null)
            {
                HapusClick(this, position);
            }
        }



        void OnClick(int position)
        {
            if (ItemClick != null)
            {
                ItemClick(this, position);
            }
        }




        /// <summary>
        /// The base class is disposed first, then the ImageManager created in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_imageManager != null)
                _imageManager.Dispose();
        }





        /// <summary>
        /// Draws the whole source, stretched to width by height, onto a new ARGB_8888 bitmap.
        /// Nothing here clips or masks it, and the source bitmap is left to the caller.
        /// </summary>
        public Bitmap getRoundedShape(Bitmap scaleBitmapImage, Int32 width, Int32 height)
        {
            Int32 targetWidth = width;
            Int32 targetHeight = height;

            Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth,
                targetHeight, Bitmap.Config.Argb8888);


            Canvas canvas = new Canvas(targetBitmap);
            Bitmap sourceBitmap = scaleBitmapImage;


            canvas.DrawBitmap(
                sourceBitmap,
                new Rect(0, 0, sourceBitmap.Width,
                   sourceBitmap.Height),
                new Rect(0, 0, targetWidth, targetHeight),
                null);

            return targetBitmap;
        }


        public class CropSquareTransformation : Java.Lang.Object, Square.Picasso.ITransformation
        {
            public Bitmap Transform(Bitmap source)
            {
                // For an 800 by 600 source, size is 600, x is 100 and y is 0, so the middle 600 by
                // 600 square is kept.
                int size = System.Math.Min(source.Width, source.Height);
                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;
                Bitmap result = Bitmap.CreateBitmap(source, x, y, size, size);

                // CreateBitmap can return the source itself, for example when the image is already
                // square. Recycling it then would free the bitmap being returned, so only a
                // distinct source is recycled.
                if (result != source)
                {
                    source.Recycle();
                }
                return result;
            }

            public string Key
            {
                // Picasso adds this key to its cache key, so crops made by this transformation are
                // cached apart from untransformed loads of the same URL.
                get { return "square()"; }
            }
        }




    }
}
