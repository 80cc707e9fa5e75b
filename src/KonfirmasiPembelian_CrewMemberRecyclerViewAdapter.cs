/*
 * Binds a list of purchase notes into RecyclerView rows. Each row shows the note code, the
 * transaction date, a payment deadline seven days later, the amount due, the payment status and a
 * square-cropped product photo from the storefront gallery. The constructor keeps the caller's
 * list by reference, so ItemCount and every bind read its current contents. Row taps pass from
 * each view holder's callback through OnClick to the ItemClick event as a row position.
 * CropSquareTransformation is the Picasso step that squares each downloaded photo before it
 * reaches the row's image view.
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
    public class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Subscribers receive the adapter position of the tapped row and can use it to index the
        /// same list.
        /// </summary>
        public event EventHandler<int> ItemClick;

        private readonly List<KonfirmasiPembelian_CrewMember> _crewMembers;
        private readonly ImageManager _imageManager;
        /// <summary>
        /// This static application context is shared by all instances, and Picasso is started from
        /// it.
        /// </summary>
        public static Android.Content.Context mContext = Android.App.Application.Context;
        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter(List<KonfirmasiPembelian_CrewMember> crewMembers, Android.Content.Res.Resources resources)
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
                        Inflate(Resource.Layout.KonfirmasiPembelian_CrewMemberProfil_Date, parent, false);

            // OnClick becomes the holder's click callback, which links row taps to ItemClick.
            return new KonfirmasiPembelian_CrewMemberItemViewHolder(itemView, OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as KonfirmasiPembelian_CrewMemberItemViewHolder;

            var crewMember = _crewMembers[position];

            viewHolder.nomor_nota.Text = "Nota : " + crewMember.kodea;

            // tgl must be year, month and day separated by hyphens. A missing part or trailing
            // time text makes the indexing or Int32.Parse throw, and out-of-range numbers make the
            // DateTime constructor throw.
            var tanggalTmp = crewMember.tgl.Split('-');
            DateTime tglTransaksi = new DateTime(Int32.Parse(tanggalTmp[0]),
                                                 Int32.Parse(tanggalTmp[1]),
                                                 Int32.Parse(tanggalTmp[2]));

            string formatTgl = tglTransaksi.ToString("dd-MM-yyyy");
            viewHolder.tanggal.Text = formatTgl;

            // The deadline shown is the transaction date plus seven calendar days, in the same
            // day-month-year form.
            DateTime batasTgl = tglTransaksi.AddDays(7);
            formatTgl = batasTgl.ToString("dd-MM-yyyy");
            viewHolder.batasTrans.Text = formatTgl;


            decimal hargaDecimal = decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture);
            decimal ongkirDecimal = decimal.Parse(crewMember.ongkir, System.Globalization.CultureInfo.InvariantCulture);
            decimal vocerDecimal = decimal.Parse(crewMember.vocer, System.Globalization.CultureInfo.InvariantCulture);
            // The amount due is goods plus shipping minus voucher. For example, harga 150000,
            // ongkir 20000 and vocer 10000 give 160000, which is then shown with Indonesian
            // currency formatting.
            decimal totalHargaDecimal = (ongkirDecimal + hargaDecimal) - vocerDecimal;
            var indonesia = new System.Globalization.CultureInfo("id-ID");
            viewHolder.totalBayar.Text = totalHargaDecimal.ToString("C", indonesia);
            
                // Only the exact strings "Sedang diproses" and "Lunas" get their own colours. Any
                // other status, including null, takes the last branch, and every branch writes the
                // status text.
                if (crewMember.statusPembayaran == "Sedang diproses")
                {
                    viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(52, 152, 219));
                    viewHolder.keterangan.Text = crewMember.statusPembayaran;
                    viewHolder.totalBayar.SetTextColor(Color.Rgb(0, 95, 122));
                }
                else if (crewMember.statusPembayaran == "Lunas" )
                {
                    viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(0, 170, 56));
                    viewHolder.keterangan.Text = crewMember.statusPembayaran;
                    viewHolder.totalBayar.SetTextColor(Color.Rgb(0, 122, 20));
                }
                else
                {
                    viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(153, 13, 41));
                    viewHolder.keterangan.Text = crewMember.statusPembayaran;
                    viewHolder.totalBayar.SetTextColor(Color.Rgb(153, 13, 41));
                }


                // urlFoto is appended to the gallery path as it stands. Picasso downloads the
                // photo asynchronously and crops it before filling the holder's image view.
                var url = "https://www.storefront.example/images/galeri/" + crewMember.urlFoto;
                Square.Picasso.Picasso.With(mContext)
                        .Load(url)
                        .Transform(new CropSquareTransformation())
                        .Into(viewHolder.CrewMemberPhoto);
            
        }

        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_imageManager != null) _imageManager.Dispose();
        }

        /// <summary>
        /// Stretches the whole source bitmap onto a new ARGB_8888 bitmap of width by height, so the
        /// aspect ratio changes when the proportions differ. The source is left untouched.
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
                // Takes the largest centred square. For a 400x300 photo, size is 300, x is 50 and
                // y is 0, which trims 50 pixels from each side.
                int size = System.Math.Min(source.Width, source.Height);
                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;
                var result = Bitmap.CreateBitmap(source, x, y, size, size);
                // Bitmap.CreateBitmap can return the source itself when the region covers it
                // unchanged, as with an already square photo. Only a distinct source is recycled,
                // so the returned bitmap stays usable.
                if (result != source)
                {
                    source.Recycle();
                }
                return result;
            }

            public string Key
            {
                // Picasso includes this key in its cache key, so cropped results are cached apart
                // from untransformed images.
                get { return "square()"; }
            }
        }
    }
}
