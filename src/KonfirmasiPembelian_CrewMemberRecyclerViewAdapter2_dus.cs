using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.Globalization;
using Android.Content.Res;

namespace RalriRa
{
    public class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus : RecyclerView.Adapter
    {
        public List<Ambil_Nota_CrewMember_dus> mItems;
        private Resources mContext;

        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus(List<Ambil_Nota_CrewMember_dus> _ambilNota, Resources _context)
        {
            mContext = _context;
            mItems = _ambilNota;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.KonfirmasiPembelian_CrewMemberRowView2_dus, parent, false);

            TextView txtView_nomor = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_nomor);
            TextView txtView_barang = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_barang);
            TextView txtView_banyak = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_banyak);
            TextView txtView_total_hrg = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_totalHarga);
            TextView txtView_harga_satuan = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_hargaSatuan);

            return new TeamCrewMemberViewHolder2_dus(itemView) { _nomor = txtView_nomor, _barang = txtView_barang, _banyak = txtView_banyak, 
                _total_hrg = txtView_total_hrg, _harga_satuan = txtView_harga_satuan};
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            CultureInfo cultureInfo = new CultureInfo("id-ID");
            var item = mItems[position];
            int incr = position + 1;
            (holder as TeamCrewMemberViewHolder2_dus)._nomor.Text = incr +".";
            (holder as TeamCrewMemberViewHolder2_dus)._barang.Text = item.barang;
            (holder as TeamCrewMemberViewHolder2_dus)._banyak.Text = item.banyak;
            decimal hrgObj =decimal.Parse(item.hrg);
            string angkaRp = hrgObj.ToString("C", cultureInfo);
            (holder as TeamCrewMemberViewHolder2_dus)._total_hrg.Text = angkaRp;

            decimal singleObj = decimal.Parse(item.hrg_sepatu);
            angkaRp = singleObj.ToString("C", cultureInfo);
            (holder as TeamCrewMemberViewHolder2_dus)._harga_satuan.Text = angkaRp;
        }

        public override int ItemCount
        {
            get { return mItems.Count; }
        }
    }
}
