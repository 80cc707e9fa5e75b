/*
 * Fills RecyclerView rows for shipped orders. The two small subclasses only pass their list and
 * resources to their base adapters. The carton adapter inflates a row holder, then for each
 * position fills in the order number, date, courier and receipt number. It colours the row by
 * status code, works out the total with a bulk discount, and loads a square-cropped photo. Row
 * taps come from the holder's callback through OnClick and are raised as ItemClick with the
 * adapter position.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Collections.Generic;

namespace RalriRa
{
    /// <summary>
    /// Lines of a shipped order: the same rows as the status screen's lines.
    /// </summary>
    public class TransaksiPembelian_CrewMemberRecyclerViewAdapter2 : StatusPembelian_CrewMemberRecyclerViewAdapter2
    {
        public TransaksiPembelian_CrewMemberRecyclerViewAdapter2(List<Ambil_Nota_CrewMember> crewMembers, Android.Content.Res.Resources resources) : base(crewMembers, resources) { }
    }

    public class TransaksiPembelian_CrewMemberRecyclerViewAdapter2_dus : StatusPembelian_CrewMemberRecyclerViewAdapter2_dus
    {
        public TransaksiPembelian_CrewMemberRecyclerViewAdapter2_dus(List<Ambil_Nota_CrewMember_dus> crewMembers, Android.Content.Res.Resources resources) : base(crewMembers, resources) { }
    }

    /// <summary>
    /// Lists shipped carton orders like TransaksiPembelian_CrewMemberRecyclerViewAdapter; from 3
    /// cartons up the total takes the 3% discount, as on the detail screen.
    /// </summary>
    public class TransaksiPembelian_CrewMemberRecyclerViewAdapter_dus : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;

        private readonly List<TransaksiPembelian_CrewMember_dus> _crewMembers;
        private readonly ImageManager _imageManager;
        /// <summary>
        /// Static and shared by every instance; the application context lets Picasso load images
        /// without holding on to any one activity.
        /// </summary>
        public static Android.Content.Context mContext = Android.App.Application.Context;
        public TransaksiPembelian_CrewMemberRecyclerViewAdapter_dus(List<TransaksiPembelian_CrewMember_dus> crewMembers, Android.Content.Res.Resources resources)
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
            // attachToRoot is false because the RecyclerView adds the row itself; the parent is
            // passed only so the layout's size parameters are applied.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LanronoListSepatuRiwayat, parent, false);
            return new TransaksiPembelian_CrewMemberItemViewHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The holder always comes from OnCreateViewHolder, so the cast succeeds; any other
            // holder type would leave viewHolder null and fail on the next access.
            var viewHolder = holder as TransaksiPembelian_CrewMemberItemViewHolder;
            var crewMember = _crewMembers[position];

            viewHolder.nomor_nota.Text = "Nota : " + crewMember.kodea;
            // The time part is dropped, then the date is split on hyphens and read as year, month,
            // day. A non-numeric part makes Int32.Parse throw, and fewer than three parts throws
            // an index error.
            var tanggalTmp = crewMember.tgl.Split(' ')[0].Split('-');
            viewHolder.tanggal.Text = new DateTime(Int32.Parse(tanggalTmp[0]), Int32.Parse(tanggalTmp[1]), Int32.Parse(tanggalTmp[2])).ToString("dd-MM-yyyy");
            viewHolder.kurir.Text = crewMember.kurir;
            viewHolder.noResi.Text = crewMember.noResi;

            // Any keterangan other than "0" to "3", including null, keeps this purple colour and
            // the complaint text.
            Color warna = Color.Rgb(102, 0, 102);
            string status = "Anda mengajukan komplain";
            if (crewMember.keterangan == "0") { warna = Color.Rgb(153, 13, 41); status = "Barang gagal dikirim"; }
            else if (crewMember.keterangan == "1") { warna = Color.Rgb(52, 152, 219); status = "Semua barang terkirim"; }
            else if (crewMember.keterangan == "2") { warna = Color.Rgb(52, 152, 219); status = "Hanya barang tersedia yang dikirim"; }
            else if (crewMember.keterangan == "3") { warna = Color.Rgb(0, 170, 56); status = "Barang telah anda terima"; }
            // The confirm control appears only while goods are marked as sent (codes 1 and 2), not
            // yet received.
            viewHolder.konfirmasi.Visibility = (crewMember.keterangan == "1" || crewMember.keterangan == "2") ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.status_pesanan.Text = status;
            viewHolder.kotakAtas.SetBackgroundColor(warna);
            viewHolder.kotakBawah.SetBackgroundColor(warna);
            viewHolder.totalHarga.SetTextColor(warna);

            // The discount uses integer arithmetic and truncates: 150000 becomes 150000 - 4500 =
            // 145500, and 99 becomes 99 - 2 = 97. harga * 3 goes past the int range once harga is
            // above 715,827,882.
            int harga = int.Parse(crewMember.harga);
            if (int.Parse(crewMember.banyakSepatu) >= 3)
                harga = harga - (harga * 3) / 100;
            // ongkir and vocer are parsed with a dot as the decimal point: 145500 + 20000 shipping
            // - 10000 voucher gives 155500. A voucher larger than the sum gives a negative total.
            decimal totalHargaDecimal = (decimal.Parse(crewMember.ongkir, System.Globalization.CultureInfo.InvariantCulture) + harga) - decimal.Parse(crewMember.vocer, System.Globalization.CultureInfo.InvariantCulture);
            // The "C" format with id-ID shows the amount with the rupiah symbol and Indonesian
            // digit grouping, whatever the device's language.
            viewHolder.totalHarga.Text = totalHargaDecimal.ToString("C", new System.Globalization.CultureInfo("id-ID"));

            Square.Picasso.Picasso.With(mContext)
                    .Load("https://www.shoestore.example/images/galeri/" + crewMember.urlFoto)
                    .Transform(new TransaksiPembelian_CrewMemberRecyclerViewAdapter.CropSquareTransformation())
                    .Into(viewHolder.CrewMemberPhoto);
        }

        void OnClick(int position)
        {
            // With no subscribers, a tap does nothing.
            if (ItemClick != null)
                ItemClick(this, position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_imageManager != null) _imageManager.Dispose();
        }
    }
}
