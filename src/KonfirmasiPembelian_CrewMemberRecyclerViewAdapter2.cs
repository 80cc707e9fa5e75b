/*
 * A RecyclerView adapter that shows one row per order line from a list: item name, colour, size,
 * unit price formatted with the id-ID culture's currency pattern, quantity, a coloured stock
 * status, and a photo. The photo is loaded by Picasso from a URL built from the record's file name
 * and cropped to a centred square. Row views are inflated and wrapped in a view holder that
 * reports taps by position, and the adapter forwards them to ItemClick subscribers. An
 * ImageManager built from the given resources lives with the adapter and is disposed with it.
 */
using Android.Content;
using Android.Views;
using Android.Content.Res;
using Android.Support.V7.Widget;
using Android.Widget;
using RalriRa.Resources;
using System;
using System.Collections.Generic;
using static RalriRa.StatusPembelian_CrewManifest2;
using System.Globalization;
using Android.App;
using Android.Graphics;
using Size = Android.Util.Size;

namespace RalriRa
{
    public class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2 : RecyclerView.Adapter
    {
        readonly List<Ambil_Nota_CrewMember> _crewMembers;
        readonly ImageManager _imageManager;
        public static Context mContext = Application.Context;

        public event EventHandler<int> ItemClick;

        /// <summary>
        /// The list is stored by reference, so ItemCount and binding read whatever the caller's
        /// list holds at that moment.
        /// </summary>
        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2(List<Ambil_Nota_CrewMember> crewMembers, Android.Content.Res.Resources resources)
        {
            _crewMembers = crewMembers;
            _imageManager = new ImageManager(resources);
        }

        public override int ItemCount
        {
            get
            {
                // A null list passed to the constructor would throw here.
                return _crewMembers.Count;
            }
        }

        /// <summary>
        /// viewType is ignored, so every row uses the same layout; passing false to Inflate leaves
        /// attaching the view to the RecyclerView.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            //'Inflate' the CardView for the photo and caption
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.RecyclerView_KonfirmasiPembelian_CrewMemberItem, parent, false);

            //Create a ViewHolder to find and hold these view references, and 
            //register OnClick with the view holder:
            return new RalriRa.Resources.KonfirmasiPembelian_CrewMemberItemViewHolder2(itemView, OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Every holder comes from OnCreateViewHolder, so the cast yields that view holder
            // type.
            var viewHolder = holder as RalriRa.Resources.KonfirmasiPembelian_CrewMemberItemViewHolder2;

            var crewMember = _crewMembers[position];
            viewHolder.namaSepatu.Text = crewMember.namaitem;
            viewHolder.warna.Text = "Warna : " + crewMember.warna;
            viewHolder.ukuran.Text = "Ukuran : " + crewMember.ukuran;
            CultureInfo cur = new CultureInfo("id-ID");
            // The price arrives as text with a decimal point and is parsed with the invariant culture before formatting.
            decimal hrga = Decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
            // Text that is not a number makes the parse above throw a FormatException, and the row
            // is then never bound.
            string tampilHarga = hrga.ToString("C", cur);
            viewHolder.hargaSatuan.Text = "Harga : " + tampilHarga;
            viewHolder.jumlah.Text = "Jumlah : " + crewMember.jumlah;

            // Matching is exact and case-sensitive: "Kosong" shows red "Barang kosong", "Tersedia"
            // shows green, and any other value is shown as-is in blue, such as the fallback
            // record's "Checking".
            if (crewMember.status_spt == "Kosong")
            {
                viewHolder.status.SetTextColor(Android.Graphics.Color.Rgb(186, 31, 31));
                viewHolder.status.Text = "Barang kosong";
            }
            else if (crewMember.status_spt == "Tersedia")
            {
                viewHolder.status.SetTextColor(Android.Graphics.Color.Rgb(0, 122, 20));
                viewHolder.status.Text = "Tersedia";
            }
            else //Checking
            {
                viewHolder.status.SetTextColor(Android.Graphics.Color.Rgb(0, 95, 122));
                viewHolder.status.Text = crewMember.status_spt;
            }

            // The photo URL is the fixed gallery base plus urlFoto, so "210-u.jpg" becomes the
            // base path followed by "210-u.jpg".
            string url = "https://www.ixvovia.com/images/galeri/" + crewMember.urlFoto;
            // Picasso is given the static application context, not the parent's, and loads
            // asynchronously before applying the square crop.
            Square.Picasso.Picasso.With(mContext).Load(url).Transform(new CropSquareTransformation()).Into(viewHolder.CrewMemberPhoto);
        }

        /// <summary>
        /// Passed to each view holder as its click callback; with no subscribers the tap is
        /// ignored.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        /// <summary>
        /// The base adapter is disposed first, then the ImageManager created in the constructor.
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
        /// Picasso transformation that keeps the largest centred square of the decoded image.
        /// </summary>
        public class CropSquareTransformation : Java.Lang.Object, Square.Picasso.ITransformation
        {
            public Bitmap Transform(Bitmap source)
            {
                // For a 400x300 image, size is 300, x is 50 and y is 0, so the middle 300x300
                // region is kept.
                int size = Math.Min(source.Width, source.Height);

                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;

                var result = Bitmap.CreateBitmap(source, x, y, size, size);
                // CreateBitmap can return the source itself when the crop covers it entirely, as
                // with square input, so recycling then would destroy the returned bitmap.
                if (result != source)
                {
                    source.Recycle();
                }

                return result;
            }

            public string Key
            {
                get
                {
                    // Picasso combines this key with the URL for caching, so the constant value
                    // makes every square crop share one cache identity.
                    return "square()";
                }
            }
        }

        /// <summary>
        /// Stretches the whole source bitmap into a new width-by-height ARGB_8888 bitmap, with no
        /// clipping or masking applied.
        /// </summary>
        public Android.Graphics.Bitmap getRoundedShape(Android.Graphics.Bitmap scaleBitmapImage, int width, int height)
        {
            int targetWidth = width;
            int targetHeight = height;
            Android.Graphics.Bitmap targetBitmap = Android.Graphics.Bitmap.CreateBitmap(targetWidth, targetHeight, Android.Graphics.Bitmap.Config.Argb8888);

            Android.Graphics.Canvas canvas = new Android.Graphics.Canvas(targetBitmap);
            Android.Graphics.Bitmap bitmap = scaleBitmapImage;
            // The source rectangle covers the entire bitmap and the destination the entire target,
            // so the aspect ratio is not kept; a null paint draws with default settings.
            canvas.DrawBitmap(bitmap, new Android.Graphics.Rect(0, 0, bitmap.Width, bitmap.Height),
                new Android.Graphics.Rect(0, 0, targetWidth, targetHeight), null);

            return targetBitmap;
        }
    }
}
