/*
 * Row holders for the purchase status and transaction lists: order rows, a box-order row,
 * order-line rows and a transaction row. Each looks up its views once in the constructor into
 * public fields. A tap on the whole row goes to the adapter's callback with the holder's
 * LayoutPosition. The box variants derive from the plain ones, so the base constructor attaches
 * the click handler and the subclass only adds lookups.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace RalriRa
{
	/// <summary>
	/// Row of the Status list: a tap reports the row's position to the adapter's OnClick.
	/// </summary>
	public class StatusPembelian_CrewMemberItemViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// These are public fields, not properties, so callers can read and also reassign them;
		/// each stays null if its id is absent from the layout.
		/// </summary>
		public TextView nomor_nota, tanggal, statusBarang, totalBayar, keterangan;
		public View kotakAtas;
		public ImageView CrewMemberPhoto;

		public StatusPembelian_CrewMemberItemViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			nomor_nota = itemView.FindViewById<TextView>(Resource.Id.riwayat_nomor_nota);
			tanggal = itemView.FindViewById<TextView>(Resource.Id.riwayat_tanggal);
			statusBarang = itemView.FindViewById<TextView>(Resource.Id.riwayat_statusBarang);
			totalBayar = itemView.FindViewById<TextView>(Resource.Id.riwayat_totalBayar);
			keterangan = itemView.FindViewById<TextView>(Resource.Id.riwayat_keterangan);
			kotakAtas = itemView.FindViewById<View>(Resource.Id.riwayat_kotakAtas);
			CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.riwayat_foto);
			// LayoutPosition is the position as of the last layout pass; it can differ from the
			// adapter position while changes are still pending.
			itemView.Click += (sender, e) => listener(base.LayoutPosition);
		}
	}

	/// <summary>
	/// Row of the Status list for carton orders: adds the struck price and the discount badge.
	/// </summary>
	public class StatusPembelian_CrewMemberItemViewHolder_dus : StatusPembelian_CrewMemberItemViewHolder
	{
		public TextView discount;
		public View photo_diskon;

		public StatusPembelian_CrewMemberItemViewHolder_dus(View itemView, Action<int> listener) : base(itemView, listener)
		{
			discount = itemView.FindViewById<TextView>(Resource.Id.riwayat_discount);
			photo_diskon = itemView.FindViewById<View>(Resource.Id.riwayat_photo_diskon);
		}
	}

	/// <summary>
	/// One line of an order: item name, colour, size, price, quantity and stock status.
	/// </summary>
	public class StatusPembelian_CrewMemberItemViewHolder2 : RecyclerView.ViewHolder
	{
		public TextView namaSepatu, warna, ukuran, hargaSatuan, jumlah, status;
		public ImageView CrewMemberPhoto;

		public StatusPembelian_CrewMemberItemViewHolder2(View itemView, Action<int> listener) : base(itemView)
		{
			namaSepatu = itemView.FindViewById<TextView>(Resource.Id.notaItem_namaSepatu);
			warna = itemView.FindViewById<TextView>(Resource.Id.notaItem_warna);
			ukuran = itemView.FindViewById<TextView>(Resource.Id.notaItem_ukuran);
			hargaSatuan = itemView.FindViewById<TextView>(Resource.Id.notaItem_hargaSatuan);
			jumlah = itemView.FindViewById<TextView>(Resource.Id.notaItem_jumlah);
			status = itemView.FindViewById<TextView>(Resource.Id.notaItem_status);
			CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.notaItem_foto);
			itemView.Click += (sender, e) => listener(base.LayoutPosition);
		}
	}

	/// <summary>
	/// Adds nothing to its base but is its own type. The box line adapter creates and casts to
	/// exactly this type, so binding relies on receiving it.
	/// </summary>
	public class StatusPembelian_CrewMemberItemViewHolder2_dus : StatusPembelian_CrewMemberItemViewHolder2
	{
		public StatusPembelian_CrewMemberItemViewHolder2_dus(View itemView, Action<int> listener) : base(itemView, listener) { }
	}

	/// <summary>
	/// Row of the Transaksi list: courier, receipt number, delivery state and total.
	/// </summary>
	public class TransaksiPembelian_CrewMemberItemViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Shares the riwayat_ ids for nota, date, total, top box and photo with the order-row
		/// holder, so both can bind layouts that reuse those ids.
		/// </summary>
		public TextView nomor_nota, tanggal, kurir, noResi, status_pesanan, totalHarga;
		/// <summary>
		/// konfirmasi, kotakAtas and kotakBawah are plain Views, so only view-level members such as
		/// visibility or background are reachable.
		/// </summary>
		public View konfirmasi, kotakAtas, kotakBawah;
		public ImageView CrewMemberPhoto;

		public TransaksiPembelian_CrewMemberItemViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			nomor_nota = itemView.FindViewById<TextView>(Resource.Id.riwayat_nomor_nota);
			tanggal = itemView.FindViewById<TextView>(Resource.Id.riwayat_tanggal);
			kurir = itemView.FindViewById<TextView>(Resource.Id.riwayat_kurir);
			noResi = itemView.FindViewById<TextView>(Resource.Id.riwayat_noResi);
			status_pesanan = itemView.FindViewById<TextView>(Resource.Id.riwayat_status_pesanan);
			totalHarga = itemView.FindViewById<TextView>(Resource.Id.riwayat_totalBayar);
			konfirmasi = itemView.FindViewById<View>(Resource.Id.riwayat_konfirmasi);
			kotakAtas = itemView.FindViewById<View>(Resource.Id.riwayat_kotakAtas);
			kotakBawah = itemView.FindViewById<View>(Resource.Id.riwayat_kotakBawah);
			CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.riwayat_foto);
			itemView.Click += (sender, e) => listener(base.LayoutPosition);
		}
	}
}
