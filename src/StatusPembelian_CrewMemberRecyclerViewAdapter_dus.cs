/*
 * Two RecyclerView adapters for box-order status screens, plus a static slot for sharing a list of
 * order lines between screens. StatusPembelian_CrewMemberRecyclerViewAdapter_dus shows one row per
 * order, with its payment total, a date seven days after the order date and status colours.
 * StatusPembelian_CrewMemberRecyclerViewAdapter2_dus shows the lines of one order. Both pass the
 * private OnClick to their holders, which re-raises the tapped position as ItemClick, and load
 * each photo with Picasso through a centre-square crop. Each adapter owns an ImageManager built
 * from the given Resources and disposes it with itself.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.App;
using 

Newtonsoft.Json;

using System.Globalization;

using Android.Content.Res;
using Android.Graphics;

using RestSharp;

using Android.Graphics.Drawables;

using Square.Picasso;

using RalriRa.Resources;

namespace RalriRa{
	internal static class BagiDataAmbilNotaSP_dus{
		/// <summary>
		/// Static, so whatever one screen stores here stays visible to every other screen in the
		/// process until it is replaced.
		/// </summary>
		public static List<Ambil_Nota_CrewMember_dus> AmbilNota_statusPembelian { get; set;}
	}

	public class StatusPembelian_CrewMemberRecyclerViewAdapter2_dus : RecyclerView.Adapter
	{
		private readonly List<Ambil_Nota_CrewMember_dus> _crewMembers;
		private readonly ImageManager _imageManager;

		public static Context mContext = global::Android.App.Application.Context;

		public event EventHandler<int> ItemClick;

		public StatusPembelian_CrewMemberRecyclerViewAdapter2_dus(List<Ambil_Nota_CrewMember_dus> crewMembers, Android.Content.Res.Resources resources)
		{
			_crewMembers = crewMembers;

			_imageManager = new ImageManager (resources);
		}

		public override int ItemCount
		{
			get { return _crewMembers.Count; }
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Every holder this adapter makes is a StatusPembelian_CrewMemberItemViewHolder2_dus,
			// which the as-cast in OnBindViewHolder relies on.
			return new StatusPembelian_CrewMemberItemViewHolder2_dus(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.StatusPembelian_CrewMemberCellView, parent, false), OnClick);
		}

		public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as StatusPembelian_CrewMemberItemViewHolder2_dus;
			var crewMember = _crewMembers [position];

			viewHolder.namaSepatu.Text = crewMember.namaitem;
			viewHolder.warna.Text = "Warna : " + crewMember.warna;
			viewHolder.ukuran.Text = "Ukuran : " + crewMember.ukuran;

			CultureInfo indonesia = new CultureInfo("id-ID");
			// harga is parsed with the invariant culture, so "150000.00" reads as 150000, then
			// printed with the id-ID currency pattern. A null or non-numeric value throws.
			decimal decAmount = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
			string money = decAmount.ToString("C", indonesia);
			viewHolder.hargaSatuan.Text = "Harga per-Dus : " + money;
			viewHolder.jumlah.Text = "Jumlah dus : " + crewMember.jumlah;
			// "Kosong" shows a fixed red label and "Tersedia" a green one; any other status is
			// shown as it stands, in blue.
			if (crewMember.status_spt == "Kosong")
			{
				viewHolder.status.SetTextColor (Android.Graphics.Color.Rgb (186, 31, 31));
				viewHolder.status.Text = "Barang kosong";
			}
			else if (crewMember.status_spt == "Tersedia")
			{
				viewHolder.status.SetTextColor (Android.Graphics.Color.Rgb (00, 122, 20));
				viewHolder.status.Text = "Tersedia";
			}
			else {
				viewHolder.status.SetTextColor (Android.Graphics.Color.Rgb (00, 95, 122));
				viewHolder.status.Text = crewMember.status_spt;
			}

			string url = "https://www.shoestore.example/images/galeri/"+crewMember.urlFoto;
            Picasso.With(mContext).Load(url)
					.Transform(new CropSquareTransformation())
				.Into(viewHolder.CrewMemberPhoto);
		}

		void OnClick (int position)
		{
			if (ItemClick != null)
				ItemClick (this, position);
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (_imageManager != null)
				_imageManager.Dispose ();
		}

		/// <summary>
		/// Draws the whole source into a new ARGB_8888 bitmap of width by height, scaling each axis
		/// separately. For example, a 200 by 100 source drawn into 50 by 50 is squashed
		/// horizontally. The source bitmap is left as is.
		/// </summary>
		public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height) {
			int targetWidth = width;
			int targetHeight = height;
			Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth, 
				targetHeight,Bitmap.Config.Argb8888);

			Canvas canvas = new Canvas(targetBitmap);
			Bitmap sourceBitmap = scaleBitmapImage;
			canvas.DrawBitmap(sourceBitmap, new Rect(0, 0, 
				sourceBitmap.Width, 
				sourceBitmap.Height), 
				new Rect(0, 0, targetWidth, 
					targetHeight), null);
			return targetBitmap;
		}

		public class CropSquareTransformation : Java.Lang.Object, ITransformation
		{
			public Bitmap Transform (Bitmap source)
			{
				// The square side is the shorter edge and the offsets centre it: a 400 by 300
				// source gives size 300, x 50 and y 0.
				int size = Math.Min(source.Width, source.Height);

				int x = (source.Width - size) / 2;
				int y = (source.Height - size) / 2;

				Bitmap result = Bitmap.CreateBitmap(source, x, y, size, size);
				// CreateBitmap can return the source itself when the crop covers the whole image,
				// as with an already square source; recycling it then would destroy the result.
				if (result != source) {
					source.Recycle();
				}
				return result;
			}

			public string Key {
				// Picasso uses Key as part of its cache key; both crop classes here return the
				// same string for the same operation.
				get { return "square()"; }
			}
		}
	}

	public class StatusPembelian_CrewMemberRecyclerViewAdapter_dus : RecyclerView.Adapter
	{
		private readonly List<StatusPembelian_CrewMember_dus> _crewMembers;
		private readonly ImageManager _imageManager;

		public static Context mContext = global::Android.App.Application.Context;

		public event EventHandler<int> ItemClick;

		public StatusPembelian_CrewMemberRecyclerViewAdapter_dus(List<StatusPembelian_CrewMember_dus> crewMembers, Android.Content.Res.Resources resources)
		{
			_crewMembers = crewMembers;
			_imageManager = new ImageManager (resources);
		}

		public override int ItemCount
		{
			get { return _crewMembers.Count; }
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			return new StatusPembelian_CrewMemberItemViewHolder_dus(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.StatusPembelian_CrewMember2CellView, parent, false), OnClick);
		}

		public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as StatusPembelian_CrewMemberItemViewHolder_dus;
			var crewMember = _crewMembers [position];

			viewHolder.nomor_nota.Text = "Nota : " + crewMember.kodea;

			// tgl is expected as year-month-day before its first space. The date part is split on
			// '-' and each piece parsed, so any other shape throws.
			string[] tanggalTmp = crewMember.tgl.Split (' ')[0].Split ('-');
			DateTime tanggal = new DateTime (int.Parse (tanggalTmp[0]), int.Parse (tanggalTmp[1]), int.Parse (tanggalTmp[2]));

			// The shown date is seven days after the order date. AddDays rolls over month and year
			// ends, so day 28 of a 30-day month becomes day 5 of the next.
			tanggal = tanggal.AddDays (7);

			viewHolder.tanggal.Text = tanggal.ToString("dd-MM-yyyy");
			viewHolder.statusBarang.Text = crewMember.status_spt.ToString ();

            // Three or more shoes on the order show the discount view and badge and take 3% off
            // harga before shipping is added and the voucher subtracted.
            if (int.Parse(crewMember.banyakSepatu) >= 3)
            {
				viewHolder.photo_diskon.Visibility = ViewStates.Visible;
				viewHolder.discount.Visibility = ViewStates.Visible;

				int hargaSatuan = int.Parse (crewMember.harga);

				// Integer maths truncates: harga 250000 gives diskon 7500 and 242500 to pay. With
				// ongkir 20000 and vocer 10000 the shown total is 252500, while discount shows the
				// undiscounted 250000.
				int diskon = (hargaSatuan * 3) / 100;
				int yangHarusDibayar = hargaSatuan - diskon;

				decimal harga = yangHarusDibayar;
				decimal ongkir = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
				decimal vocer = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
				decimal totalharusdibayar = ongkir + harga - vocer;

				System.Globalization.CultureInfo indonesia = new System.Globalization.CultureInfo("id-ID");
				String money1 = totalharusdibayar.ToString("C", indonesia);
				viewHolder.totalBayar.Text = money1;

				money1 = hargaSatuan.ToString("C", indonesia);
				viewHolder.discount.Text = money1;
			}
            else
            {
				viewHolder.photo_diskon.Visibility = ViewStates.Gone;
				viewHolder.discount.Visibility = ViewStates.Gone;

				// Below three shoes no discount applies: the total is harga plus ongkir minus
				// vocer, all parsed with the invariant culture.
				decimal harga = decimal.Parse(crewMember.harga, CultureInfo.InvariantCulture);
				decimal ongkir = decimal.Parse(crewMember.ongkir, CultureInfo.InvariantCulture);
				decimal vocer = decimal.Parse(crewMember.vocer, CultureInfo.InvariantCulture);
				decimal totalharusdibayar = ongkir + harga - vocer;

				CultureInfo indonesia = new CultureInfo("id-ID");
				String money = totalharusdibayar.ToString("C", indonesia);
				viewHolder.totalBayar.Text = money;
			}

			// "Checking" colours the header box and the texts blue; any other status uses green
			// for both. keterangan shows statusPembayaran in either case.
			if (crewMember.status_spt.ToString () == "Checking")
			{
				viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(52,152,219));
				viewHolder.keterangan.Text = crewMember.statusPembayaran;
				viewHolder.totalBayar.SetTextColor (Android.Graphics.Color.Rgb (00, 95, 122));
				viewHolder.discount.SetTextColor (Android.Graphics.Color.Rgb (00, 95, 122));
				viewHolder.statusBarang.SetTextColor (Android.Graphics.Color.Rgb (00, 95, 122));
			}
			else
			{
				viewHolder.kotakAtas.SetBackgroundColor(Color.Rgb(00,170,56));
				viewHolder.keterangan.Text = crewMember.statusPembayaran;
				viewHolder.totalBayar.SetTextColor (Android.Graphics.Color.Rgb (00, 122, 20));
				viewHolder.discount.SetTextColor (Android.Graphics.Color.Rgb (00, 122, 20));
				viewHolder.statusBarang.SetTextColor (Android.Graphics.Color.Rgb (00, 122, 20));
			}


			string url = "https://www.shoestore.example/images/galeri/"+crewMember.urlFoto;
			Picasso.With(mContext).Load(url)
				.Transform(new CropSquareTransformation())
				.Into(viewHolder.CrewMemberPhoto);
		}

		void OnClick (int position)
		{
			if (ItemClick != null)
				ItemClick (this, position);
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (_imageManager != null)
				_imageManager.Dispose ();
		}

		public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height) {
			int targetWidth = width;
			int targetHeight = height;
			Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth, 
				targetHeight,Bitmap.Config.Argb8888);

			Canvas canvas = new Canvas(targetBitmap);
			Bitmap sourceBitmap = scaleBitmapImage;
			canvas.DrawBitmap(sourceBitmap, new Rect(0, 0, 
				sourceBitmap.Width, 
				sourceBitmap.Height), 
				new Rect(0, 0, targetWidth, 
					targetHeight), null);
			return targetBitmap;
		}

		public class CropSquareTransformation : Java.Lang.Object, ITransformation
		{
			public Bitmap Transform (Bitmap source)
			{
				int size = Math.Min(source.Width, source.Height);

				int x = (source.Width - size) / 2;
				int y = (source.Height - size) / 2;

				Bitmap result = Bitmap.CreateBitmap(source, x, y, size, size);
				if (result != source) {
					source.Recycle();
				}
				return result;
			}

			public string Key {
				get { return "square()"; }
			}
		}
	}

}
