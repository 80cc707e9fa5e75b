/*
 * Two RecyclerView row holders for the shopping cart. Each finds its views by id once, when the
 * row is created. It wires taps on the row and on its delete, minus and plus buttons to callbacks
 * from the adapter, passing the row's AdapterPosition. The box variant gets all of that through
 * the base constructor and adds only two text views, so its layout must hold every base id too.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace RalriRa.Resources
{
	/// <summary>
	/// One cart row (KeranjangMemberListItem): the row itself, delete, minus and plus each pass
	/// the row position on.
	/// </summary>
	public class KeranjangMemberViewHolder : RecyclerView.ViewHolder
	{
		public ImageView Photo { get; private set; }
		public TextView Nama { get; private set; }
		public TextView Warna { get; private set; }
		public TextView Ukuran { get; private set; }
		public TextView Harga { get; private set; }
		public TextView Jumlah { get; private set; }

		public KeranjangMemberViewHolder(View itemView, Action<int> listener, Action<int> hapus, Action<int> kurang, Action<int> tambah) : base(itemView)
		{
			Photo = itemView.FindViewById<ImageView>(Resource.Id.KeranjangItem_Photo);
			Nama = itemView.FindViewById<TextView>(Resource.Id.KeranjangItem_name);
			Warna = itemView.FindViewById<TextView>(Resource.Id.KeranjangItem_warna);
			Ukuran = itemView.FindViewById<TextView>(Resource.Id.KeranjangItem_ukuran);
			Harga = itemView.FindViewById<TextView>(Resource.Id.KeranjangItem_harga);
			Jumlah = itemView.FindViewById<TextView>(Resource.Id.KeranjangItem_jumlah);

			// AdapterPosition is read when the tap happens, not captured here, so a recycled
			// holder reports the row it shows now. RecyclerView gives -1 while an adapter update
			// is pending.
			itemView.Click += (sender, e) => listener(AdapterPosition);
			// The three buttons are subscribed without a null check, so the inflated layout must
			// contain all three ids.
			itemView.FindViewById<Button>(Resource.Id.btnKeranjangHapus).Click += (sender, e) => hapus(AdapterPosition);
			itemView.FindViewById<Button>(Resource.Id.KeranjangItem_Min).Click += (sender, e) => kurang(AdapterPosition);
			itemView.FindViewById<Button>(Resource.Id.KeranjangItem_plus).Click += (sender, e) => tambah(AdapterPosition);
		}
	}

	/// <summary>
	/// One box-cart row (FotoViewKeranjangDus): as KeranjangMemberViewHolder plus the assortment
	/// name and its pairs per size.
	/// </summary>
	public class KeranjangDusMemberViewHolder : KeranjangMemberViewHolder
	{
		public TextView NamaAssort { get; private set; }
		public TextView Assort { get; private set; }

		public KeranjangDusMemberViewHolder(View itemView, Action<int> listener, Action<int> hapus, Action<int> kurang, Action<int> tambah)
			: base(itemView, listener, hapus, kurang, tambah)
		{
			NamaAssort = itemView.FindViewById<TextView>(Resource.Id.KeranjangAssort_name);
			Assort = itemView.FindViewById<TextView>(Resource.Id.KeranjangItem_jumlahPerUkuran);
		}
	}
}
