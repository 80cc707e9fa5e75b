/*
 * Binds an order's line items, of type Ambil_Nota_CrewMember, to rows of a RecyclerView; the
 * static BagiDataAmbilNotaSP holder gives other code a shared place to keep such a list. The
 * adapter inflates CrewManifestItem3 rows and gives each StatusPembelian_CrewMemberItemViewHolder2
 * its OnClick callback, which raises ItemClick with the row position. Binding writes name, colour,
 * size, price in Indonesian currency and quantity, colours the status text by its value, and loads
 * the product photo with Picasso, cropped to a centred square by CropSquareTransformation. The
 * ImageManager is built from the passed Resources and disposed with the adapter.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using RalriRa.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalriRa
{
    internal static class BagiDataAmbilNotaSP
    {
        public static List<Ambil_Nota_CrewMember> AmbilNota_statusPembelian { get; set; }
    }

    public class StatusPembelian_CrewMemberRecyclerViewAdapter2 : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;

        /// <summary>
        /// The caller's list itself is kept, not copied, so ItemCount follows its current Count; it
        /// must not be null.
        /// </summary>
        private readonly List<Ambil_Nota_CrewMember> _crewMembers;
        private readonly ImageManager _imageManager;
        public static Android.Content.Context mContext = Android.App.Application.Context;
        public StatusPembelian_CrewMemberRecyclerViewAdapter2(List<Ambil_Nota_CrewMember> crewMembers, Android.Content.Res.Resources resources)
        {
            _crewMembers = crewMembers;
            _imageManager = new ImageManager(resources);
        }

        public override int ItemCount
        {
            get { return _crewMembers.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.CrewManifestItem3, parent, false);
            
            return new StatusPembelian_CrewMemberItemViewHolder2(itemView, OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // OnCreateViewHolder creates only StatusPembelian_CrewMemberItemViewHolder2, so the as
            // cast gets that type for holders made there.
            var viewHolder = holder as StatusPembelian_CrewMemberItemViewHolder2;

            var crewMember = _crewMembers[position];

            viewHolder.namaSepatu.Text = crewMember.namaitem;
            viewHolder.warna.Text = "Warna : " + crewMember.warna;
            viewHolder.ukuran.Text = "Ukuran : " + crewMember.ukuran;
            var indonesia = new System.Globalization.CultureInfo("id-ID");
            // harga is parsed with the invariant culture, so it reads the same whatever the device
            // locale, then it is shown in id-ID currency.
            decimal hargaDecimal = decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture);
            var hargaSatuan = "Harga : " + hargaDecimal.ToString("C", indonesia);
            viewHolder.hargaSatuan.Text = hargaSatuan;
            viewHolder.jumlah.Text = "Jumlah : " + crewMember.jumlah;
            // The matches are exact and case-sensitive: "Kosong" shows red "Barang kosong",
            // "Tersedia" shows green, and any other value is shown as is in blue.
            if (crewMember.status_spt == "Kosong")
            {
                viewHolder.status.SetTextColor(Color.Rgb(186, 31, 31));
                viewHolder.status.Text = "Barang kosong";            
            }
            else if (crewMember.status_spt == "Tersedia")
            {
                viewHolder.status.SetTextColor(Color.Rgb(0, 122, 20));
                viewHolder.status.Text = "Tersedia";
            }
            else             
            {
                viewHolder.status.SetTextColor(Color.Rgb(0, 95, 122));
                viewHolder.status.Text = crewMember.status_spt;
            }

            var url = "https://www.storefront.example/images/galeri/" + crewMember.urlFoto;
            Square.Picasso.Picasso.With(mContext)
                    .Load(url)
                    .Transform(new CropSquareTransformation())
                    .Into(viewHolder.CrewMemberPhoto);
        }

        /// <summary>
        /// ItemClick is raised only when something has subscribed; the holder calls this with the
        /// row position.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The ImageManager is disposed only after base disposal, and only if the constructor
            // created one.
            if (_imageManager != null) _imageManager.Dispose();
        }

        /// <summary>
        /// Draws the whole source stretched into a new width by height ARGB bitmap. This code keeps
        /// no aspect ratio and does no rounding or clipping, and the source bitmap is left
        /// unchanged.
        /// </summary>
        public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height)
        {
            int targetWidth = width;
            int targetHeight = height;
            var bmpImg = Bitmap.CreateBitmap(targetWidth, targetHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bmpImg);
            Bitmap sourceBmp = scaleBitmapImage;
            Android.Graphics.Rect srcRect = new Android.Graphics.Rect(0, 0, sourceBmp.Width, sourceBmp.Height);
            Android.Graphics.Rect destRect = new Android.Graphics.Rect(0, 0, targetWidth, targetHeight);
            canvas.DrawBitmap(sourceBmp, srcRect, destRect, null);
            return bmpImg;
        }

        public class CropSquareTransformation : Java.Lang.Object, Square.Picasso.ITransformation
        {
            public Bitmap Transform(Bitmap source)
            {
                // Centre-crop to the shorter side: a 400 by 300 source gives size 300, x 50 and y
                // 0.
                int size = System.Math.Min(source.Width, source.Height);
                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;
                var result = Bitmap.CreateBitmap(source, x, y, size, size);
                // Picasso expects the transform to recycle the source when it returns a new
                // bitmap; for an already-square source CreateBitmap can return the source itself,
                // and recycling it would destroy the result.
                if (result != source)
                {
                    source.Recycle();
                }
                return result;
            }

            public string Key
            {
                // Picasso uses this key to tell transformed images apart in its cache.
                get { return "square()"; }
            }
        }
    }
}
