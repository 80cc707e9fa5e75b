/*
 * Shows a list of shoe assortment entries in a RecyclerView. Each row gets a name, size, quantity,
 * a comma-joined colour list and prices formatted as currency in the Indonesian culture. The
 * RecyclerView calls ItemCount, then OnCreateViewHolder to inflate rows, then OnBindViewHolder for
 * each position. Row taps come back through the OnClick callback given to each view holder and are
 * raised as ItemClick with the position. The adapter also owns an ImageManager, which it disposes
 * along with itself, and holds two bitmap helpers: a square-crop transformation for Picasso and a
 * scaling method.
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
    public class Pembelian_dus_RecyclerViewAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        /// <summary>
        /// The list is stored as passed in, not copied, so ItemCount and binding read the caller's
        /// list directly; any change to it must be reported to the RecyclerView.
        /// </summary>
        private readonly List<Ambil_Data_Assortment> _crewMembers;
        private readonly ImageManager _imageManager;
        //normalnya variable2 utama dideklarasi di sini
        public static Context mContext = Application.Context;

        //constructure di sini
        public Pembelian_dus_RecyclerViewAdapter(List<Ambil_Data_Assortment> crewMembers, Android.Content.Res.Resources resources)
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
            // Passing parent with attachToRoot false gives the row its layout params while leaving
            // the attaching to the RecyclerView.
            return new Pembelian_dus_Member_ItemViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.pembelian_dus, parent, false), OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as Pembelian_dus_Member_ItemViewHolder;
            var crewMember = _crewMembers[position];

            CultureInfo culture = new CultureInfo("id-ID");
            // decimal.Parse reads with the device's current culture, not id-ID, and throws on a
            // null or unparsable price, which stops the bind.
            string hargaTotalSepatu = decimal.Parse(crewMember.hargaTotalSepatu).ToString("C", culture);

            string hargaHarusBayar = decimal.Parse(crewMember.hargaHarusBayar).ToString("C", culture);

            vh.Nama.Text = crewMember.nama;
            vh.Ukuran.Text = "Ukuran : "+crewMember.ukuran;
            vh.JumlahAssortment.Text = "Jumlah : "+crewMember.jumlah;

            // The colours are read in order and the chain stops at the first null. For example,
            // warna1 "Merah", warna2 "Hitam" and warna3 null give "Merah, Hitam" with jml_warna 2,
            // and any later colours are ignored even if they are set.
            int jml_warna = 0;
            string daftar_warna = "";

            // If warna1 is null, daftar_warna stays null, and the concatenation below treats it as
            // empty, which shows just "Pilihan warna : ".
            daftar_warna = crewMember.warna1;
            if (crewMember.warna1 != null)
            {
                jml_warna = jml_warna + 1;
                daftar_warna = crewMember.warna1;
                if (crewMember.warna2 != null)
                {
                    jml_warna = jml_warna + 1;
                    daftar_warna = daftar_warna + ", " + crewMember.warna2;
                    if (crewMember.warna3 != null)
                    {
                        jml_warna = jml_warna + 1;
                        daftar_warna = daftar_warna + ", " + crewMember.warna3;
                        if (crewMember.warna4 != null)
                        {
                            jml_warna = jml_warna + 1;
                            daftar_warna = daftar_warna + ", " + crewMember.warna4;
                            if (crewMember.warna5 != null)
                            {
                                jml_warna = jml_warna + 1;
                                daftar_warna = daftar_warna + ", " + crewMember.warna5;
                                if (crewMember.warna6 != null)
                                {
                                    jml_warna = jml_warna + 1;
                                    daftar_warna = daftar_warna + ", " + crewMember.warna6;
                                    if (crewMember.warna7 != null)
                                    {
                                        jml_warna = jml_warna + 1;
                                        daftar_warna = daftar_warna + ", " + crewMember.warna7;
                                        if (crewMember.warna8 != null)
                                        {
                                            jml_warna = jml_warna + 1;
                                            daftar_warna = daftar_warna + ", " + crewMember.warna8;
                                            if (crewMember.warna9 != null)
                                            {
                                                jml_warna = jml_warna + 1;
                                                daftar_warna = daftar_warna + ", " + crewMember.warna9;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            vh.warna.Text = "Pilihan warna : "+daftar_warna;

            vh.HargaTotalSepatu.Text = hargaTotalSepatu;
            // The second discount alone decides whether both discount prices are shown, so
            // hargaSetelahDiskonPertama must also parse whenever it is set. The else branch clears
            // both fields because recycled holders would otherwise keep another row's prices.
            if (crewMember.hargaSetelahDiskonKedua != null)
            {
                vh.hargaSetelahDiskonPertama.Text = decimal.Parse(crewMember.hargaSetelahDiskonPertama).ToString("C", culture);

                vh.hargaSetelahDiskonKedua.Text = decimal.Parse(crewMember.hargaSetelahDiskonKedua).ToString("C", culture);
            }
            else
            {
                vh.hargaSetelahDiskonPertama.Text = "";
                vh.hargaSetelahDiskonKedua.Text = "";
            }
            vh.hargaHarusBayar.Text = hargaHarusBayar;
        }

        /// <summary>
        /// position is the one the view holder reports. When there are no subscribers the tap is
        /// ignored.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_imageManager != null)
            {
                _imageManager.Dispose();
            }
        }

        /// <summary>
        /// Crops to the centred largest square. A 400x300 bitmap gives size 300, x 50 and y 0.
        /// CreateBitmap can return the source itself, so the source is recycled only when a new
        /// bitmap was made. Key is the name Picasso uses to tell this transformation apart in its
        /// cache.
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
        /// Draws the whole source stretched into a new width×height ARGB bitmap, so the aspect
        /// ratio is not kept. No mask or paint is applied.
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
