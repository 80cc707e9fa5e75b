/*
 * Row holders for the box-purchase screen and the purchase-confirmation lists: an assortment row,
 * an order row with a box variant, and order-line rows for retail and box orders. Each constructor
 * finds its views by id once and stores them in read-only properties for the adapter's bind step.
 * A tap on the whole row goes to the adapter's callback with the row's AdapterPosition. The box
 * order holder extends the retail one, so the base constructor runs first and the box layout must
 * contain both sets of ids.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace RalriRa.Resources
{
    /// <summary>
    /// One box assortment row of Pembelian_dus.
    /// </summary>
    public class Pembelian_dus_Member_ItemViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Setters are private, so adapters write into these views but cannot swap them. A view
        /// missing from the layout stays null and fails only when the adapter touches it.
        /// </summary>
        public TextView Nama { get; private set; }
        public TextView Ukuran { get; private set; }
        public TextView JumlahAssortment { get; private set; }
        public TextView warna { get; private set; }
        public TextView HargaTotalSepatu { get; private set; }
        /// <summary>
        /// The two discount steps and the amount to pay each get their own view; the holder only
        /// finds them and does no price arithmetic.
        /// </summary>
        public TextView hargaSetelahDiskonPertama { get; private set; }
        public TextView hargaSetelahDiskonKedua { get; private set; }
        public TextView hargaHarusBayar { get; private set; }

        public Pembelian_dus_Member_ItemViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Nama = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_nama);
            Ukuran = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_ukuran);
            JumlahAssortment = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_jumlah);
            warna = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_warna);
            HargaTotalSepatu = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_hargaTotal);
            hargaSetelahDiskonPertama = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_hargaDiskon1);
            hargaSetelahDiskonKedua = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_hargaDiskon2);
            hargaHarusBayar = itemView.FindViewById<TextView>(Resource.Id.pembelianDus_hargaBayar);
            // AdapterPosition is read when the tap happens, so a recycled holder reports the row
            // it currently shows, or -1 while the adapter has pending changes.
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }

    /// <summary>
    /// One order row of the payment confirmation list.
    /// </summary>
    public class KonfirmasiPembelian_CrewMemberItemViewHolder : RecyclerView.ViewHolder
    {
        public TextView nomor_nota { get; private set; }
        public TextView tanggal { get; private set; }
        public TextView batasTrans { get; private set; }
        public TextView totalBayar { get; private set; }
        public TextView keterangan { get; private set; }
        /// <summary>
        /// kotakAtas is typed as a plain View, so the layout may use any view kind there; only
        /// view-level members such as background or visibility are reachable.
        /// </summary>
        public View kotakAtas { get; private set; }
        public ImageView CrewMemberPhoto { get; private set; }

        public KonfirmasiPembelian_CrewMemberItemViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            nomor_nota = itemView.FindViewById<TextView>(Resource.Id.konfirmasiItem_nota);
            tanggal = itemView.FindViewById<TextView>(Resource.Id.konfirmasiItem_tanggal);
            batasTrans = itemView.FindViewById<TextView>(Resource.Id.konfirmasiItem_batas);
            totalBayar = itemView.FindViewById<TextView>(Resource.Id.konfirmasiItem_total);
            keterangan = itemView.FindViewById<TextView>(Resource.Id.konfirmasiItem_keterangan);
            kotakAtas = itemView.FindViewById<View>(Resource.Id.konfirmasiItem_kotakAtas);
            CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.konfirmasiItem_photo);
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }

    /// <summary>
    /// One box order row: the retail row plus the price before the discount and its badge.
    /// </summary>
    public class KonfirmasiPembelian_CrewMemberItemViewHolder_dus : KonfirmasiPembelian_CrewMemberItemViewHolder
    {
        public TextView discount { get; private set; }
        public View photo_diskon { get; private set; }

        /// <summary>
        /// The same listener is passed to the base constructor, which attaches the click handler
        /// once; this constructor only adds the two extra views.
        /// </summary>
        public KonfirmasiPembelian_CrewMemberItemViewHolder_dus(View itemView, Action<int> listener) : base(itemView, listener)
        {
            discount = itemView.FindViewById<TextView>(Resource.Id.konfirmasiItem_discount);
            // photo_diskon is a plain View so the adapter can show or hide it as a whole.
            photo_diskon = itemView.FindViewById<View>(Resource.Id.konfirmasiItem_photoDiskon);
        }
    }

    /// <summary>
    /// One line (shoe) of a retail order.
    /// </summary>
    public class KonfirmasiPembelian_CrewMemberItemViewHolder2 : RecyclerView.ViewHolder
    {
        public TextView namaSepatu { get; private set; }
        public TextView warna { get; private set; }
        public TextView ukuran { get; private set; }
        public TextView hargaSatuan { get; private set; }
        public TextView jumlah { get; private set; }
        public TextView status { get; private set; }
        public ImageView CrewMemberPhoto { get; private set; }

        public KonfirmasiPembelian_CrewMemberItemViewHolder2(View itemView, Action<int> listener) : base(itemView)
        {
            namaSepatu = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_nama);
            warna = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_warna);
            // Only this holder looks up konfirmasiLine_ukuran; the box-line holder reads
            // konfirmasiLine_assort in its place and shares every other id.
            ukuran = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_ukuran);
            hargaSatuan = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_harga);
            jumlah = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_jumlah);
            status = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_status);
            CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.konfirmasiLine_photo);
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }

    /// <summary>
    /// One line (boxes of an assortment) of a box order.
    /// </summary>
    public class KonfirmasiPembelian_CrewMemberItemViewHolder2_dus : RecyclerView.ViewHolder
    {
        public TextView namaSepatu { get; private set; }
        public TextView warna { get; private set; }
        public TextView jumlahAssort { get; private set; }
        public TextView hargaSatuan { get; private set; }
        public TextView jumlah { get; private set; }
        public TextView status { get; private set; }
        public ImageView CrewMemberPhoto { get; private set; }

        public KonfirmasiPembelian_CrewMemberItemViewHolder2_dus(View itemView, Action<int> listener) : base(itemView)
        {
            namaSepatu = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_nama);
            warna = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_warna);
            // This is the only lookup that differs from the retail line holder. The two types
            // share no base class, so each repeats the common lookups.
            jumlahAssort = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_assort);
            hargaSatuan = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_harga);
            jumlah = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_jumlah);
            status = itemView.FindViewById<TextView>(Resource.Id.konfirmasiLine_status);
            CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.konfirmasiLine_photo);
            // As in the other holders, the tap handler is attached in the constructor, so each
            // holder subscribes once for its lifetime.
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }
}
