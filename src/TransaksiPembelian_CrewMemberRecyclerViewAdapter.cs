/*
 * Binds transaction-history notes into RecyclerView rows. Each row shows the note code, the date,
 * the courier, the tracking number, a delivery status chosen from the keterangan code, and the
 * total paid, with a square-cropped product photo. The caller's list is held by reference, so the
 * item count and every bind reflect its current contents. Taps travel from each view holder
 * through OnClick to the ItemClick event as a row position. The cropping transformation and price
 * arithmetic follow the same pattern as KonfirmasiPembelian_CrewMemberRecyclerViewAdapter.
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
    public class TransaksiPembelian_CrewMemberRecyclerViewAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;

        private readonly List<TransaksiPembelian_CrewMember> _crewMembers;
        private readonly ImageManager _imageManager;
        /// <summary>
        /// This static application context is used to start Picasso for every row.
        /// </summary>
        public static Android.Content.Context mContext = Android.App.Application.Context;
        public TransaksiPembelian_CrewMemberRecyclerViewAdapter(List<TransaksiPembelian_CrewMember> crewMembers, Android.Content.Res.Resources resources)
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
                        Inflate(Resource.Layout.LanronoListSepatuRiwayat, parent, false);

            // OnClick becomes each holder's click callback, which links row taps to ItemClick.
            return new TransaksiPembelian_CrewMemberItemViewHolder(itemView, OnClick);
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as TransaksiPembelian_CrewMemberItemViewHolder;

            var crewMember = _crewMembers[position];

            viewHolder.nomor_nota.Text = "Nota : "+ crewMember.kodea;                

            // tgl must be hyphen-separated year, month and day, the same form the fetch
            // placeholder writes. Fewer than three parts, or extra text after the day, makes this
            // throw.
            var tanggalTmp = crewMember.tgl.Split('-');
            DateTime tglTransaksi = new DateTime(Int32.Parse(tanggalTmp[0]),
                                                 Int32.Parse(tanggalTmp[1]),
                                                 Int32.Parse(tanggalTmp[2]));

           string formatTgl = tglTransaksi.ToString("dd-MM-yyyy");
           viewHolder.tanggal.Text = formatTgl;


            viewHolder.kurir.Text = crewMember.kurir;
            viewHolder.noResi.Text = crewMember.noResi;

            // keterangan is a code string: "0" means failed, "1" all sent, "2" only available
            // items sent, "3" received and "4" complaint. Only "1" and "2" show the konfirmasi
            // control. Values outside these five match no branch, so these views keep whatever the
            // layout or a previously bound row left in them.
            if (crewMember.keterangan == "0")
            {
                
                viewHolder.konfirmasi.Visibility = ViewStates.Gone;
                viewHolder.status_pesanan.Text = "Barang gagal dikirim";
                viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(153, 13, 41));
                viewHolder.kotakBawah.SetBackgroundColor(Color.Rgb(153, 13, 41));
                viewHolder.totalHarga.SetTextColor(Color.Rgb(153, 13, 41));
            }
            else if (crewMember.keterangan == "1")
            {
                viewHolder.konfirmasi.Visibility = ViewStates.Visible;
                viewHolder.status_pesanan.Text = "Semua barang terkirim";
                viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(52, 152, 219));
                viewHolder.kotakBawah.SetBackgroundColor(Color.Rgb(52, 152, 219));
                viewHolder.totalHarga.SetTextColor(Color.Rgb(0, 95, 122));
            }
            else if (crewMember.keterangan == "2")
            {
                viewHolder.konfirmasi.Visibility = ViewStates.Visible;
                viewHolder.status_pesanan.Text = "Hanya barang tersedia yang dikirim";
                viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(52, 152, 219));
                viewHolder.kotakBawah.SetBackgroundColor(Color.Rgb(52, 152, 219));
                viewHolder.totalHarga.SetTextColor(Color.Rgb(0, 95, 122));
            }            
            else if (crewMember.keterangan == "3")
            {
                viewHolder.konfirmasi.Visibility = ViewStates.Gone;
                viewHolder.status_pesanan.Text = "Barang telah anda terima";
                viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(0, 170, 56));
                viewHolder.kotakBawah.SetBackgroundColor(Color.Rgb(0, 170, 56));
                viewHolder.totalHarga.SetTextColor(Color.Rgb(0, 122, 20));
            }
            else if (crewMember.keterangan == "4")
            {
                viewHolder.konfirmasi.Visibility = ViewStates.Gone;
                viewHolder.status_pesanan.Text = "Anda mengajukan komplain";
                viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(102, 0, 102));
                viewHolder.kotakBawah.SetBackgroundColor(Color.Rgb(102, 0, 102));
                viewHolder.totalHarga.SetTextColor(Color.Rgb(48, 15, 46));
            }

            // The total is goods plus shipping minus voucher. For example, harga 200000, ongkir
            // 15000 and vocer 0 give 215000. Empty or non-numeric amounts make decimal.Parse
            // throw, but the fetch fallback sends '0' for each amount so its row still binds.
            decimal hargaDecimal = decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture);
            decimal ongkirDecimal = decimal.Parse(crewMember.ongkir, System.Globalization.CultureInfo.InvariantCulture);
            decimal vocerDecimal = decimal.Parse(crewMember.vocer, System.Globalization.CultureInfo.InvariantCulture);
            decimal totalHargaDecimal = (ongkirDecimal + hargaDecimal) - vocerDecimal;
            var indonesia = new System.Globalization.CultureInfo("id-ID");
            viewHolder.totalHarga.Text = totalHargaDecimal.ToString("C", indonesia);


            // Into replaces any earlier Picasso request for the same image view, so a recycled
            // holder ends up showing this row's photo.
            var url = "https://www.storefront.example/images/galeri/" + crewMember.urlFoto;
            Square.Picasso.Picasso.With(mContext)
                    .Load(url)
                    .Transform(new CropSquareTransformation())
                    .Into(viewHolder.CrewMemberPhoto);
        }

        /// <summary>
        /// Raises ItemClick with the position it receives, and a tap is ignored when there are no
        /// subscribers.
        /// </summary>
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
        /// Stretches the whole source onto a new ARGB_8888 bitmap of the requested size without
        /// keeping the aspect ratio. The source is neither modified nor recycled.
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
                    // Cuts the centred square. For example, a 300x500 image gives size 300, x 0
                    // and y 100.
                    int size = System.Math.Min(source.Width, source.Height);
                    int x = (source.Width - size) / 2;
                    int y = (source.Height - size) / 2;
                    var result = Bitmap.CreateBitmap(source, x, y, size, size);
                    // CreateBitmap can return the same object for an already square source, and
                    // that object must stay alive as the result. The source is therefore recycled
                    // only when a new bitmap was made.
                    if (result != source)
                    {
                        source.Recycle();
                    }
                    return result;
                }

                public string Key
                {
                    // Picasso uses this key to cache the cropped output separately from the plain
                    // image.
                    get { return "square()"; }
                }

           
        }




    }

}
