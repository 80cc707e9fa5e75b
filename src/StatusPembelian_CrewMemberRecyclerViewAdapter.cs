/*
 * Binds purchase-status records to a RecyclerView. Each row shows the receipt code, a date seven
 * days after the order date, the item status, the total to pay and the payment status, plus a
 * square-cropped photo loaded from a server URL. Rows whose status is exactly "Checking" get blue
 * colours, and all other rows get green. Row taps reach the host through ItemClick, which the view
 * holder triggers through the OnClick callback passed at creation.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using System.Collections.Generic;
using Android.Runtime;
using Java.Util;
using Java.Text;
using Square.Picasso;
using RalriRa.Resources;

namespace RalriRa
{
	public class StatusPembelian_CrewMemberRecyclerViewAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Static application context used only for Picasso loads.
		/// </summary>
		public static Context mContext = Application.Context;
		public event EventHandler<int> ItemClick;

		// Underlying dataset:
		readonly List<StatusPembelian_CrewMember> _crewMembers;
		readonly ImageManager _imageManager;

		public StatusPembelian_CrewMemberRecyclerViewAdapter(
			List<StatusPembelian_CrewMember> crewMembers, Android.Content.Res.Resources resources) {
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
				Inflate(Resource.Layout.StatusPembelian_CrewMemberListItem, parent, false);
			return new StatusPembelian_CrewMemberItemViewHolder(itemView, OnClick);
		}

		public async override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{

			var vh = holder as StatusPembelian_CrewMemberItemViewHolder;
			StatusPembelian_CrewMember crewMember = _crewMembers [position];
	
			vh.nomor_nota.Text = "Nota : " + crewMember.kodea;
			// tgl must be year, month and day separated by hyphens; fewer parts or non-numeric
			// parts throw here or on the next parse.
			string[] tanggalTmp = crewMember.tgl.Split('-');


			DateTime tanggal = new DateTime(Int32.Parse(tanggalTmp[0]), Int32.Parse(tanggalTmp[1]), Int32.Parse(tanggalTmp[2]));
			// The shown date is the order date plus seven days, printed with the day first.
			tanggal = tanggal.AddDays(7);


			vh.tanggal.Text =  tanggal.ToString("dd-MM-yyyy");

			vh.statusBarang.Text = crewMember.status_spt.ToString();
		
			// harga, ongkir and vocer are strings and must parse as decimals (with a decimal point),
			// or Decimal.Parse throws.
			decimal hargaDecimal = Decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture);
			decimal ongkirDecimal = Decimal.Parse(crewMember.ongkir, System.Globalization.CultureInfo.InvariantCulture);

			decimal vocerDecimal = Decimal.Parse(crewMember.vocer, System.Globalization.CultureInfo.InvariantCulture);

			// Total is shipping plus price minus voucher, e.g. 15000 + 100000 - 5000 = 110000.
			decimal totalHargaDecimal = (ongkirDecimal + hargaDecimal - vocerDecimal);
			System.Globalization.CultureInfo id_ID = new System.Globalization.CultureInfo("id-ID");
			vh.totalBayar.Text = totalHargaDecimal.ToString("C" , id_ID);

			// The comparison is exact and case-sensitive, so any other spelling falls into the
			// green branch.
			if (crewMember.status_spt.ToString() == "Checking")
			{
				vh.kotakAtas.SetBackgroundColor(Color.Rgb(52,152,219));
				vh.keterangan.Text = crewMember.statusPembayaran;
				vh.totalBayar.SetTextColor(Color.Rgb(0,95,122));
				vh.statusBarang.SetTextColor(Color.Rgb(0,95,122));
			}
			else {
				vh.kotakAtas.SetBackgroundColor(Color.Rgb(0,170,56));
				vh.keterangan.Text = crewMember.statusPembayaran;
				vh.totalBayar.SetTextColor(Color.Rgb(0,122,20));
				vh.statusBarang.SetTextColor(Color.Rgb(0,122,20));
			}
				
		
			string gambarnya = "https://www.ixvovia.example/images/galeri/"+crewMember.urlFoto;

			// Crop key and URL together form Picasso's cache key, so repeated photos reuse one
			// cropped bitmap.
			Picasso.With(mContext).Load(gambarnya).Transform(new CropSquareTransformation()).Into(vh.CrewMemberPhoto);


		}

		// Raise an event when the item-click takes place:
		void OnClick(int position)
		{
			// Checks for subscribers first, because invoking an event with none attached throws.
			if (ItemClick != null)
				ItemClick (this, position);
		}




		/// <summary>
		/// Disposes the image manager this adapter created, after the base adapter.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (_imageManager != null)
				_imageManager.Dispose();
		}




		/// <summary>
		/// Stretches the whole source onto a new width-by-height bitmap without clipping.
		/// </summary>
		public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width , int height) {
			int targetWidth = width;
			int targetHeight = height;
			Bitmap targetBitmap = Bitmap.CreateBitmap( targetWidth, targetHeight,Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(targetBitmap);

			Bitmap sourceBitmap = scaleBitmapImage;
			canvas.DrawBitmap(sourceBitmap,new Rect(0, 0, sourceBitmap.Width, sourceBitmap.Height),new Rect(0, 0, targetWidth, targetHeight), null);

			return targetBitmap;
		}

		public class CropSquareTransformation : Java.Lang.Object,ITransformation {

			public Bitmap Transform(Bitmap source)
			{
				// Worked case: a 300x500 photo gives size 300, x 0 and y 100.
				int size = System.Math.Min(source.Width, source.Height);

				int x = (source.Width - size) / 2;
				int y = (source.Height - size) / 2;

				Bitmap squaredBitmap = Bitmap.CreateBitmap(source, x, y, size, size);
				// The source is recycled only when a new bitmap came back, as Picasso requires.
				if (squaredBitmap != source) {
					source.Recycle();
				}

				return squaredBitmap;
			}

			public string Key
			{
				get { return "square()"; }
			}



		}

	}
}
