/*
 * Binds the user's order list (KonfirmasiPembelian_CrewMember_dus) to item_konfirmasipembelian_dus
 * rows. Each row shows the order code, the order date and a payment deadline seven days later, and
 * the total to pay. The total uses the same 3% discount from three boxes upward as the detail
 * screen. Colours follow the payment status, and each row has a square-cropped photo. Taps reach
 * ItemClick through the OnClick callback passed to each view holder.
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
    public partial class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised with the tapped row's position when a handler is attached.
        /// </summary>
        public event EventHandler<int> ItemClick;
        private readonly List<KonfirmasiPembelian_CrewMember_dus> _crewMembers;
        private readonly ImageManager _imageManager;
        //normalnya variable2 utama dideklarasi di sini
        public static Context mContext = Application.Context;

        //constructure di sini
        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus(List<KonfirmasiPembelian_CrewMember_dus> crewMembers, Android.Content.Res.Resources resources)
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
            return new KonfirmasiPembelian_CrewMemberItemViewHolder_dus(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_konfirmasipembelian_dus, parent, false), OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as KonfirmasiPembelian_CrewMemberItemViewHolder_dus;
            var crewMember = _crewMembers[position];

            vh.nomor_nota.Text = "Nota : "+crewMember.kodea;
            // Only the part of tgl before the first space is used, split on '-' into year, month
            // and day. A different order or format makes Int32.Parse or the DateTime constructor
            // throw.
            string[] tanggalTmp = crewMember.tgl.Split(' ')[0].Split('-');

            DateTime dateCreate = new DateTime(Int32.Parse(tanggalTmp[0]), Int32.Parse(tanggalTmp[1]), Int32.Parse(tanggalTmp[2]));

            // The deadline is seven days after the order date; AddDays carries over month and year
            // ends.
            DateTime dateLimit = dateCreate.AddDays(7);

            vh.tanggal.Text = dateCreate.ToString("dd-MM-yyyy");
            vh.batasTrans.Text = dateLimit.ToString("dd-MM-yyyy");

            // With three or more boxes, the row total uses the price less a truncated 3%. For
            // example, hrg 250000, ongkir 30000 and vocer 10000 give a discount of 7500, a
            // discounted price of 242500 and a total of 30000 + 242500 - 10000 = 262500. Here hrg
            // must be a whole number for Int32.Parse, and the discount view shows the undiscounted
            // price.
            if (Int32.Parse(crewMember.banyakSepatu) >= 3)
            {
                vh.photo_diskon.Visibility = ViewStates.Visible;
                vh.discount.Visibility = ViewStates.Visible;
                int harga = Int32.Parse(crewMember.hrg);
                int discount = (harga * 3) / 100;
                int hargaDiskon = harga - discount;

                decimal ongkirDecimal = decimal.Parse(crewMember.ongkir);
                decimal voucherDecimal = decimal.Parse(crewMember.vocer);
                decimal totalBayarDecimal = ongkirDecimal + hargaDiskon - voucherDecimal;

                CultureInfo indonesia = new CultureInfo("id-ID");
                string hargaRp = hargaDiskon.ToString("C", indonesia);

                // In this branch the row total uses the discounted price.
                vh.totalBayar.Text = totalBayarDecimal.ToString("C", indonesia);

                hargaRp = harga.ToString("C", indonesia);
                vh.discount.Text = hargaRp;
            }
            else
            {
                // Below three boxes, the discount badge and original price are hidden, and the
                // total is shipping plus the full price minus the voucher.
                vh.photo_diskon.Visibility = ViewStates.Gone;
                vh.discount.Visibility = ViewStates.Gone;
                decimal hargaDecimal = decimal.Parse(crewMember.hrg);
                decimal ongkirDecimal = decimal.Parse(crewMember.ongkir);
                decimal vocerDecimal = decimal.Parse(crewMember.vocer);
                decimal totalDecimal = ongkirDecimal + hargaDecimal - vocerDecimal;

                CultureInfo indonesia = new CultureInfo("id-ID");
                string hargaRp = totalDecimal.ToString("C", indonesia);

                vh.totalBayar.Text = hargaRp;
            }
            // Status colours: a blue panel for "Sedang diproses", green for "Lunas" and dark red
            // for any other status; the status text itself is always shown.
            if (crewMember.statusPembayaran == "Sedang diproses")
            {
                vh.kotakAtas.SetBackgroundColor(Color.Rgb(52, 152, 219));
                vh.keterangan.Text = crewMember.statusPembayaran;
                vh.totalBayar.SetTextColor(Color.Rgb(0, 95, 122));
                vh.discount.SetTextColor(Color.Rgb(0, 95, 122));
            }
            else if (crewMember.statusPembayaran == "Lunas")
            {
                vh.kotakAtas.SetBackgroundColor(Color.Rgb(0, 170, 56));
                vh.keterangan.Text = crewMember.statusPembayaran;
                vh.totalBayar.SetTextColor(Color.Rgb(0, 122, 20));
                vh.discount.SetTextColor(Color.Rgb(0, 122, 20));
            }
            else
            {
                vh.kotakAtas.SetBackgroundColor(Color.Rgb(153, 13, 41));
                vh.keterangan.Text = crewMember.statusPembayaran;
                vh.totalBayar.SetTextColor(Color.Rgb(153, 13, 41));
                vh.discount.SetTextColor(Color.Rgb(153, 13, 41));
            }

            // The photo URL is the gallery path plus urlFoto, loaded with the same square crop as
            // the item rows.
            var img = "https://www.shoestore.example/images/galeri/" + crewMember.urlFoto;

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
        /// Centred square crop: a 300 × 500 source gives size 300, x = 0 and y = (500 - 300) / 2 =
        /// 100. The source is recycled only when a new bitmap was made.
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
        /// Stretches the whole source into a new width × height ARGB_8888 bitmap; no corners are
        /// rounded.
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
