/*
 * Binds a list of cart items to a RecyclerView. Each row shows one item's quantity, name, colour,
 * size and price, and a photo loaded from a server URL built from the item's photo name and
 * cropped to a centred square. The view holder receives four callbacks when it is created. Each
 * callback forwards a row position to one of the public events, so the hosting screen reacts to
 * item taps, delete presses and quantity increments or decrements. The adapter only reads the list
 * it is given.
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
	public class KeranjangMemberRecyclerViewAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Static and taken from the application context, so Picasso loads are tied to the app
		/// rather than to one activity.
		/// </summary>
		public static Context mContext = Application.Context;
		public event EventHandler<int> ItemClick;
		public event EventHandler<int> HapusClick;
		public event EventHandler<int> TambahJumlah;
		public event EventHandler<int> KurangJumlah;

		/// <summary>
		/// Holds the item count at construction; falls back to 0 when reading the count throws, as
		/// with a null list.
		/// </summary>
		public int tempJumlahSekarang;

		// Underlying dataset:
		readonly List<Keranjang_isi_list_member> _crewMembers;
		readonly ImageManager _imageManager;

		public KeranjangMemberRecyclerViewAdapter(
			List<Keranjang_isi_list_member> crewMembers, Android.Content.Res.Resources resources) {
			try{
				tempJumlahSekarang = crewMembers.Count;
			}catch{
				tempJumlahSekarang = 0;
			}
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
				Inflate(Resource.Layout.KeranjangMemberListItem, parent, false);
			// The four method groups passed here are how row touches reach the events below; the
			// holder calls them with the row position.
			return new KeranjangMemberViewHolder(itemView, OnClick, buttonHapusdiklik, kurangJumlahnya, tambahJumlahnya);
		}

		public async override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			
			var vh = holder as KeranjangMemberViewHolder;
			Keranjang_isi_list_member crewMember = _crewMembers [position];

			// Parsing and printing again normalises the quantity, so "03" shows as 3; a
			// non-integer string throws here.
			vh.Jumlah.Text = Int32.Parse(crewMember.jumlah).ToString();
			vh.Nama.Text = crewMember.namaitem;
			vh.Warna.Text = "Warna : " + crewMember.warna;
			vh.Ukuran.Text = "Ukuran : " + crewMember.ukuran;
			System.Globalization.CultureInfo id_ID = new System.Globalization.CultureInfo("id-ID");
			// The price string is read with invariant culture, so "150000.00" parses, then is
			// shown with the id-ID currency symbol and grouping.
			vh.Harga.Text = "Harga : " + Decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture).ToString("C" , id_ID);


			var url = "https://www.ixvovia.example/images/galeri/"+crewMember.urlFoto;
			// Picasso caches by URL together with the transformation key, so rows sharing a photo
			// reuse the same cropped bitmap.
			Picasso.With(mContext).Load(url).Transform(new CropSquareTransformation()).Into(vh.Photo);
		
		}


		// Raise an event when the item-click takes place:
		void tambahJumlahnya(int position)
		{
			// Each raiser checks for subscribers first, because invoking an event with none
			// attached throws.
			if (TambahJumlah != null)
				TambahJumlah (this, position);
		}
		void kurangJumlahnya(int position)
		{
			if (KurangJumlah != null)
				KurangJumlah (this, position);
		}
		void buttonHapusdiklik(int position)
		{
			if (HapusClick != null)
				HapusClick (this, position);
		}

		void OnClick(int position)
		{
			if (ItemClick != null)
				ItemClick (this, position);
		}




		/// <summary>
		/// The adapter created the image manager, so it disposes it after the base adapter.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (_imageManager != null)
				_imageManager.Dispose();
		}




		/// <summary>
		/// Stretches the whole source onto a new width-by-height ARGB bitmap without clipping, so
		/// the aspect ratio changes when the proportions differ.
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
				// Worked case: a 400x300 photo gives size 300, x 50 and y 0, which crops the
				// centred 300x300 square.
				int size = System.Math.Min(source.Width, source.Height);

				int x = (source.Width - size) / 2;
				int y = (source.Height - size) / 2;

				Bitmap squaredBitmap = Bitmap.CreateBitmap(source, x, y, size, size);
				// Picasso expects a transformation to recycle its input when it returns a
				// different bitmap; CreateBitmap may return the source itself, which must stay
				// alive.
				if (squaredBitmap != source) {
					source.Recycle();
				}

				return squaredBitmap;
			}

			public string Key
			{
				// Picasso uses this key to tell transformed cache entries apart.
				get { return "square()"; }
			}



		}

	}
}
