using System;
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Content;
using Java.Lang;
using System.Globalization;
using Android.Runtime;
using static Android.Views.ViewGroup;
using static Android.Support.V7.Util.SortedList;
using Android.Graphics;

namespace RalriRa
{
    public class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        public List<KonfirmasiPembelian_CrewMember_dus> mItems;
        private Context mContext;

        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus(List<KonfirmasiPembelian_CrewMember_dus> _crewMember, Context _context)
        {
            mContext = _context;
            mItems = _crewMember;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.KonfirmasiPembelian_CrewMemberRowView_dus, parent, false);
            TextView txtView_no_nota = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_no_nota);
            TextView txtView_kurir = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_kurir);
            TextView txtView_total_harga = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_total_harga);
            TextView txtView_ongkos_kirim = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_ongkos_kirim);
            TextView txtView_tanggal = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_tanggal);
            TextView txtView_jam = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_jam);
            TextView txtView_sepatu = itemView.FindViewById<TextView>(Resource.Id.KonfirmasiPembelian_sepatu);
            return new TeamCrewMemberViewHolder_dus(itemView) { _no_nota = txtView_no_nota, _sepatu = txtView_sepatu, _kurir = txtView_kurir, _tanggal = txtView_tanggal, _jam = txtView_jam, _total_harga = txtView_total_harga, _ongkos_kirim = txtView_ongkos_kirim
            };
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = mItems[position];

            (holder as TeamCrewMemberViewHolder_dus)._no_nota.Text = "No.Nota : " + item.kodea;
            (holder as TeamCrewMemberViewHolder_dus)._tanggal.Text = "Tgl : " + item.tanggal;
            (holder as TeamCrewMemberViewHolder_dus)._jam.Text = item.timer;

            int intTemp_sepatu = int.Parse(item.banyak) + 0;
            (holder as TeamCrewMemberViewHolder_dus)._sepatu.Text = intTemp_sepatu.ToString()+" Dus";
            (holder as TeamCrewMemberViewHolder_dus)._kurir.Text = item.kurir;

            CultureInfo cultureInfo = new CultureInfo("id-ID");

            decimal hrgObj = decimal.Parse(item.hrg);
            string angkaRp = hrgObj.ToString("C", cultureInfo);

            (holder as TeamCrewMemberViewHolder_dus)._total_harga.Text = angkaRp;

            decimal ongkirObj = decimal.Parse(item.ongkir);
             angkaRp = ongkirObj.ToString("C", cultureInfo);

            (holder as TeamCrewMemberViewHolder_dus)._ongkos_kirim.Text = angkaRp;

            if (item.status_pembayaran == "Sedang diproses")
            {
                (holder as TeamCrewMemberViewHolder_dus)._ListNota.SetBackgroundColor(Android.Graphics.Color.Rgb(52, 152, 219)); // corn flower blue
            }else if (item.status_pembayaran == "Lunas")
            {
                (holder as TeamCrewMemberViewHolder_dus)._ListNota.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 170, 56));
            }
            else
            {
                (holder as TeamCrewMemberViewHolder_dus)._ListNota.SetBackgroundColor(Android.Graphics.Color.Rgb(231, 76, 60)); //grapefruit red
            }
        }

        public override int ItemCount
        {
            get { return mItems.Count; }
        }
    }
}
