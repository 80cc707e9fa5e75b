/*
 * Fills an info page from intent extras: a title, a subtitle, five info lines and a photo file
 * name. An extra equal to the text "null" is shown as blank. When a photo name is given, the image
 * is downloaded on a worker thread, redrawn at a square size chosen from the screen density and
 * put into the ImageView. An AndHUD spinner covers the download and is dismissed both when the
 * photo is shown and when the download fails.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Square.Picasso;
using System.Net;

using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Graphics;
using Java.Util;
using AndroidHUD;


namespace RalriRa
{
	[Android.App.Activity(Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
	public class InfoServer : Activity
	{
		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.Loading);
			string judul = Intent.GetStringExtra ("judul");
			string subjudul = Intent.GetStringExtra ("subjudul");
			string info1 = Intent.GetStringExtra ("info1");
			string info2 = Intent.GetStringExtra ("info2");
			string info3 = Intent.GetStringExtra ("info3");
			string info4 = Intent.GetStringExtra ("info4");
			string info5 = Intent.GetStringExtra ("info5");
			string foto = Intent.GetStringExtra ("foto");
			Android.Widget.TextView txtjudul = FindViewById<Android.Widget.TextView> (Resource.Id.txtjudul);
			Android.Widget.TextView txtsubjudul = FindViewById<Android.Widget.TextView> (Resource.Id.txtsubjudul);
			Android.Widget.TextView txtinfo1 = FindViewById<Android.Widget.TextView> (Resource.Id.txtinfo1);
			Android.Widget.TextView txtinfo2 = FindViewById<Android.Widget.TextView> (Resource.Id.txtinfo2);
			Android.Widget.TextView txtinfo3 = FindViewById<Android.Widget.TextView> (Resource.Id.txtinfo3);
			Android.Widget.TextView txtinfo4 = FindViewById<Android.Widget.TextView> (Resource.Id.txtinfo4);
			Android.Widget.TextView txtinfo5 = FindViewById<Android.Widget.TextView> (Resource.Id.txtinfo5);
			Android.Widget.ImageView fototoko = FindViewById<Android.Widget.ImageView> (Resource.Id.imageView1);

			// ambilLebarLayout returns the display density factor, for example 2.0 or 3.0, and
			// this value picks the photo size below.
			float density = ambilLebarLayout();
			// The text "null" is the marker for an empty field; a missing extra (a real null) is
			// not caught by this test and is passed through as is.
			if (judul == "null") {
				txtjudul.Text = "";
			}else{
				txtjudul.Text = judul;
			}

			if (subjudul == "null") {
				txtsubjudul.Text = "";
			}else{
				txtsubjudul.Text = subjudul;
			}

			if (info1 == "null") {
				txtinfo1.Text = "";
			}else{
				txtinfo1.Text = info1;
			}

			if (info2 == "null") {
				txtinfo2.Text = "";
			}else{
				txtinfo2.Text = info2;
			}

			if (info3 == "null") {
				txtinfo3.Text = "";
			}else{
				txtinfo3.Text = info3;
			}

			if (info4 == "null") {
				txtinfo4.Text = "";
			}else{
				txtinfo4.Text = info4;
			}

			if (info5 == "null") {
				txtinfo5.Text = "";
			}else{
				txtinfo5.Text = info5;
			}

			// Shows the raw title extra, so a "null" title appears here as the word null.
			Android.Widget.Toast.MakeText (this, judul, ToastLength.Long).Show ();

			string imageUri = "https://www.ixvovia.example/images/";

			// A photo is loaded only when the name is neither null, empty nor "null"; the name is
			// appended to the fixed image path.
			if (foto != null && foto != "" && foto != "null") {
				imageUri += foto;

				AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null, null, true, null);
				// The download runs off the UI thread; the method continues once it completes. A failed
				// download, or bytes that are no image, leave the screen without the photo.
				Bitmap loadbitmap = null;
				try {
					loadbitmap = await System.Threading.Tasks.Task.Run (() => GetImageBitmapFromUrl (imageUri));
				} catch {
				}
				if (loadbitmap == null) {
					AndHUD.Shared.Dismiss(null);
					return;
				}

				BitmapFactory.Options options = new BitmapFactory.Options();
				options.InBitmap = loadbitmap;

				Bitmap bitmapRound;
				// Exact matches pick the side length: 4 gives 500, 3 gives 400, 2 gives 250, 1.5
				// gives 200, 1.0 gives 150 and 0.75 gives 100. Any other density, such as 2.625,
				// falls through to 700 by 700.
				if (density == 4) {
					bitmapRound = getRoundedShape (loadbitmap, 500, 500);
				} else if (density == 3) {
					bitmapRound = getRoundedShape (loadbitmap, 400, 400);
				} else if (density == 2) {
					bitmapRound = getRoundedShape (loadbitmap, 250, 250);
				} else if (density == 1.5) {
					bitmapRound = getRoundedShape (loadbitmap, 200, 200);
				} else if (density == 1.0) {
					bitmapRound = getRoundedShape (loadbitmap, 150, 150);
				} else if (density == .75) {
					bitmapRound = getRoundedShape (loadbitmap, 100, 100);
				} else
					bitmapRound = getRoundedShape (loadbitmap, 700, 700);
				fototoko.SetImageBitmap (bitmapRound);
				AndHUD.Shared.Dismiss(null);
			}


		}

		/// <summary>
		/// Blocks while downloading, which is why the caller runs it through Task.Run. It returns
		/// null when the url is "null", when no bytes arrive, or when DecodeByteArray cannot read
		/// them. Download errors are thrown to the caller.
		/// </summary>
		public Bitmap GetImageBitmapFromUrl(string url)
		{
			Bitmap imageBitmap = null;

			if(url != "null"){

				using (var webClient = new WebClient()){
					var imageBytes = webClient.DownloadData(url);
					if (imageBytes != null && imageBytes.Length > 0){
						imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
					}
				}

			}
			System.Console.Out.WriteLine ("Return fn");
			return imageBitmap;
		}

		/// <summary>
		/// Draws the whole source stretched into a new width-by-height ARGB_8888 bitmap. Aspect
		/// ratio is not kept, so an 800 by 600 photo drawn at 400 by 400 is squeezed horizontally.
		/// </summary>
		public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height)
		{
			int targetWidth = width;
			int targetHeight = height;
			Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth, 
				targetHeight,Bitmap.Config.Argb8888);

			Canvas canvas = new Canvas(targetBitmap);
			Bitmap sourceBitmap = scaleBitmapImage;
			canvas.DrawBitmap(sourceBitmap, new Android.Graphics.Rect(0, 0, sourceBitmap.Width, sourceBitmap.Height), new Android.Graphics.Rect(0, 0, targetWidth, targetHeight), null);

			return targetBitmap;
		}

		/// <summary>
		/// Reused by every call to ambilLebarLayout, which refills it from the default display.
		/// </summary>
		Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();

		public float ambilLebarLayout(){
			WindowManager.DefaultDisplay.GetMetrics (metrics);
			return metrics.Density;
		}

	}
}
