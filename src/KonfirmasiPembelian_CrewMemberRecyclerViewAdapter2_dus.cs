/*
 * Binds an order's item lines (Ambil_Nota_CrewMember_dus) to item_nota_dus rows. Each row shows
 * the item name, colour, box counts, price per box in rupiah, a coloured stock status and a
 * square-cropped photo loaded with Picasso. Row taps reach ItemClick through the OnClick callback
 * handed to each view holder.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using RalriRa.Resources;
using Square.Picasso;
using Android.Graphics;
using Android.Content;
using Android.Content.Res;
using Android.App;
using Android.Support.V4.Widget;
using Android.Support.V4.View;
using Android.Widget;
using System.Globalization;
using Newtonsoft.Json;

namespace RalriRa
{
    public partial class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised with the tapped row's position; nothing is raised when no handler is attached.
        /// </summary>
        public event EventHandler<int> ItemClick;
        private readonly List<Ambil_Nota_CrewMember_dus> _crewMembers;
        private readonly ImageManager _imageManager;
        //normalnya variable2 utama dideklarasi di sini
        public static Context mContext = Application.Context;

        //constructure di sini
        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus(List<Ambil_Nota_CrewMember_dus> crewMembers, Android.Content.Res.Resources resources)
        {
            // The list is held by reference, not copied.
            _crewMembers = crewMembers;
            _imageManager = new ImageManager(resources);
        }

        public override int ItemCount
        {
            get { return _crewMembers.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new KonfirmasiPembelian_CrewMemberItemViewHolder2_dus(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_nota_dus, parent, false), OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as KonfirmasiPembelian_CrewMemberItemViewHolder2_dus;
            var crewMember = _crewMembers[position];

            vh.namaSepatu.Text = crewMember.namaitem;
            vh.warna.Text = "Warna : "+crewMember.warna;
            vh.jumlahAssort.Text = "Jumlah : "+crewMember.jumlah;

            CultureInfo cultureA = new CultureInfo("id-ID");
            // decimal.Parse reads the price with the device's current culture and throws on text
            // it cannot parse. The "C" format with id-ID prints it as rupiah.
            decimal hargaSatuan1 = decimal.Parse(crewMember.harga);
            string hargaSatuan2 = hargaSatuan1.ToString("C", cultureA);

            vh.hargaSatuan.Text = "Harga per-Dus: "+hargaSatuan2;
            vh.jumlahAssort.Text = "Jumlah : " + crewMember.jumlahAssort;
            vh.jumlah.Text = "Jumlah dus : "+crewMember.jumlah;

            // "Kosong" shows a red "Barang kosong" and "Tersedia" shows green; any other status is
            // shown as given, in blue.
            if (crewMember.status_spt == "Kosong")
            {
                vh.status.SetTextColor(Color.Rgb(186, 31, 31));
                vh.status.Text = "Barang kosong";
            }
            else if (crewMember.status_spt == "Tersedia")
            {
                vh.status.SetTextColor(Color.Rgb(0, 122, 20));
                vh.status.Text = "Tersedia";
            }
            else
            {
                vh.status.SetTextColor(Color.Rgb(0, 95, 122));
                vh.status.Text = crewMember.status_spt;
            }

            var img = "https://www.shoestore.example/images/galeri/" + crewMember.urlFoto;
            // The photo is centre-cropped to a square before it is placed in the row's image view.
            Picasso.With(mContext).Load(img).Transform(new CropSquareTransformation()).Into(vh.CrewMemberPhoto);
        }

        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        /// <summary>
        /// Disposes the ImageManager together with the adapter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_imageManager != null)
            {
                _imageManager.Dispose();
            }
        }

        /// <summary>
        /// Crops the largest centred square: a 400 × 300 source gives size 300, x = (400 - 300) / 2
        /// = 50 and y = 0. The source is recycled only when a new bitmap was made, and the constant
        /// Key lets Picasso cache the results of this crop.
        /// </summary>
        public class CropSquareTransformation : Java.Lang.Object, ITransformation
        {
            public Bitmap Transform(Bitmap source)
            {
                int size = Math.Min(source.Width, source.Height);
                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;
                Bitmap result = Bitmap.CreateBitmap(source, x, y, size, size);
                if (result != source)
                {
                    source.Recycle();
                }
                return result;
            }

            public string Key
            {
                get { return "square()"; }
            }
        }

        /// <summary>
        /// Draws the whole source, stretched, into a new width × height ARGB_8888 bitmap and
        /// returns it; nothing is rounded or clipped here.
        /// </summary>
        public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height)
        {
            int targetWidth = width;

            int targetHeight = height;

            Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth, targetHeight,

            Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(targetBitmap);
            var sourceBitmap = scaleBitmapImage;
            canvas.DrawBitmap(sourceBitmap, new Rect(0, 0, sourceBitmap.Width, sourceBitmap.Height), new Rect(0, 0, targetWidth, targetHeight), null);
            return targetBitmap;
        }
    }
}
