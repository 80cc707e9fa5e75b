/*
 * Runs one timed question of a game. The category extra picks one of eight layouts, which are
 * filled from the launching intent's extras, and a one-second countdown closes the activity when
 * it reaches zero. Each category wires two buttons. One opens a popup that posts a gallery request
 * and fills eighteen product rows; the other checks the answer input, stops the countdown and
 * posts the answer. Both requests first refresh the external IP address in the shared defaultData
 * object and send a login hash built from the stored user name and login code. A parsed answer
 * goes to tampilkanTunggu, which swaps in a result layout, may start TimService and shows an
 * advert; failures go to galeriGagal or jawabanGagal, and jawabanGagal reopens the question and
 * resumes the countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidHUD;
using Square.Picasso;
using Android.Webkit;

namespace RalriRa
{
    /// <summary>
    /// The Activity attribute registers this screen with the title shown in its action bar. One
    /// instance serves one question from start to end: the category decides the question layout,
    /// and after a parsed answer the same instance switches to the result layout from
    /// tampilkanTunggu. It stays there until the close button or the up arrow finishes it.
    /// </summary>
    [Activity (Label = "Permainan T.I.M")]			
	public class GameTimPlay : Activity
	{
		/// <summary>
		/// Single countdown timer for the question. Whichever category branch runs sets its
		/// interval and starts it. It is stopped when an answer is sent and restarted by
		/// jawabanGagal after a failed post. It is stopped for good at zero or in OnDestroy. Only
		/// one branch can match the category, so Elapsed gets exactly one OnTimedEvent subscription
		/// per activity.
		/// </summary>
		private Timer aTimer = new Timer();
		/// <summary>
		/// Application-wide context rather than this activity. The AppPreferences object, every
		/// Picasso load and the TimService intent are built from it, and not from the activity. As
		/// a static field with an initializer, it is set when the class is first used.
		/// </summary>
		public static Context mContext = Android.App.Application.Context;
		/// <summary>
		/// Seconds left to answer. It is set once from the timerSecond extra, then read and
		/// decremented only inside the lambda that OnTimedEvent posts to the UI thread, so during
		/// the countdown a single thread touches it. A timer restart by jawabanGagal does not reset
		/// it.
		/// </summary>
		int CountSeconds;
		/// <summary>
		/// Shared request settings: the API address parts, the custom header name and value, the
		/// application string sent as browser, and ipAddress. AmbilAlamatIP overwrites ipAddress
		/// before every gallery or answer request, so each form carries the most recently fetched
		/// address.
		/// </summary>
		KumpulanClass.DefaultClass defaultData = new KumpulanClass.DefaultClass();

		/// <summary>
		/// Builds the screen for one category. Every branch follows the same order: set the layout,
		/// tile a background (category 3 skips this), read the extras, fill the question views,
		/// load the picture or video, start the countdown, then attach the gallery and answer
		/// handlers. The handlers capture locals such as ap, the views and urlGambar, so those
		/// objects stay reachable and usable after OnCreate returns.
		/// </summary>
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// The category id is compared as a string against "1" to "8". The branches are
			// separate ifs with distinct values, so at most one of them runs. A missing extra
			// gives null, which matches none of them; then no layout is set and the countdown
			// never starts.
			string idKategoriSoal = Intent.GetStringExtra ("id_kategori_soal");

			// Shows the up arrow in the action bar. Its tap arrives in OnOptionsItemSelected as
			// Android.Resource.Id.Home, which finishes the activity whether the question or the
			// result screen is showing.
			ActionBar.SetDisplayHomeAsUpEnabled (true);
			ActionBar.SetHomeButtonEnabled (true);

			// Preferences object captured by every handler below. The user name and login code are
			// read from it at click time, not here, so each request carries the values stored when
			// it is sent.
			AppPreferences ap = new AppPreferences (mContext);

			// Category 1: the product picture, name and price are shown, and the player types both
			// a name and a price. It is the only category that posts two answer fields instead of
			// a single jawaban field.
			if (idKategoriSoal == "1") {
				SetContentView (Resource.Layout.GameTimType1);
				// The background resource is decoded into a bitmap and wrapped so it can tile.
				// Repeat on both axes copies the image across the whole layout instead of
				// stretching one copy to fit.
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.tim_bg));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				// The layout's root is found by the id paymentLayout. Every layout that gets a
				// tiled background must contain a RelativeLayout with that id for the next call to
				// have a target.
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				// All extras are read as strings. GetStringExtra returns null for a key that is
				// missing or was put with a non-string type, so the launching screen must supply
				// each of them as text.
				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				string namaProduk = Intent.GetStringExtra ("namaProduk");
				string hargaProduk = Intent.GetStringExtra ("hargaProduk");
				string linkGambar = Intent.GetStringExtra ("linkGambar");
				// Countdown length in seconds, as text. It goes through int.Parse below, so it
				// must hold plain integer digits.
				string timerSecond = Intent.GetStringExtra ("timerSecond");

				// Removes every ".00" occurrence so the price reads as a whole number: "150000.00"
				// becomes "150000". A price such as "150000.50" contains no ".00" and is left as
				// it is.
				hargaProduk = hargaProduk.Replace (".00", "");

				// textView2, textView3 and textView4 exist in every category layout. Here they
				// hold the question, the product name and the price; other categories hide one or
				// both of the last two or reuse them.
				TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				// In every category layout, button1 sends the answer and button2 opens the gallery
				// popup.
				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				// imageView2 is the question picture. The popup layout also has an imageView2, but
				// that one is found through the popup's own view, so the two lookups never meet.
				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				// Full picture address: the galeri folder plus the file name from the extra, so
				// linkGambar "a.jpg" gives the folder URL followed by "a.jpg". The gallery handler
				// below captures this same variable and reassigns it.
				string urlGambar = "https://www.shop.example/images/galeri/" + linkGambar;

				textQuestion.Text = pertanyaan;
				textAnswer.Text = namaProduk;
				// The price is shown after the ".00" strip and without a currency prefix; category
				// 7 is the one that adds "Rp".
				textValue.Text = hargaProduk;
				textAnswer.Text = namaProduk;

				// Picasso fetches the picture in the background and sets it into the view when it
				// arrives. CropSquareTransformation first cuts out the centred square, so the view
				// receives a square bitmap whatever the source's proportions.
				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoProduk);

				// One tick every 1000 ms. System.Timers.Timer raises Elapsed on a thread-pool
				// thread, which is why OnTimedEvent passes all its work to RunOnUiThread.
				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				// Set before Start, so the first tick already shows the full count. With
				// timerSecond "30", the ticks display 30s, 29s, and so on down to 1s. The tick
				// that displays 1s brings the count to zero and ends the question, about thirty
				// seconds after the start.
				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// Gallery button. Every click builds a new popup and sends a new request; nothing
				// from an earlier click is reused. The handler is an async delegate, so while it
				// awaits the network the question stays usable and the countdown keeps ticking.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					// Android accepts window feature requests only before content is set, so
					// NoTitle has to come before SetContentView and Show.
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					// Inflated without a parent. Every popup view below is therefore found through
					// view; the activity's own lookups would search the question layout instead.
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					// The popup appears before any data arrives. Its rows show whatever the layout
					// defines until the response has been parsed and written into them.
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					// The close button only dismisses the popup. A request still in flight
					// completes afterwards and writes its data into the views of the dismissed
					// dialog.
					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					// Row name views step by five ids: row k uses textView(4 + 5k), so row 1 is
					// textView9, row 2 is textView14, and row 18 is textView94.
					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					// Each row's price view sits two ids after its name view: row k uses
					// textView(6 + 5k), so row 1 is textView11 and row 18 is textView96.
					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					// Row pictures are imageView1 to imageView18 inside the popup layout, in the
					// same row order as the name and price views.
					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					// Login hash: the user name is hashed, the login code is appended to those 32
					// hex characters, and the combined text is hashed again. For user name u and
					// code c the value sent is MD5Hash(MD5Hash(u) + c), in lowercase hex.
					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					// Declared before the try so the parsed reply can be used after it. Every path
					// that leaves the try without assigning it goes through the catch, which
					// returns.
					IxvoviaClass item;
					try {
						// Refreshes defaultData.ipAddress before the form is built. The form reads
						// that field, so this await has to come first. A failed address lookup
						// throws into the same catch as a failed request.
						await AmbilAlamatIP (defaultData.ipAddress);

						// Form-encoded body that names the server function ambilGaleriTim and
						// carries the user name, the login hash, the current address, and the
						// application string in the browser field.
						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						// A fresh HttpClient gets the custom header from defaultData.
						// DefaultRequestHeaders adds it to every request sent by this client.
						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						// PostAsync completes normally for any HTTP status, so an error page is
						// still read and passed to the JSON parser. Only transport errors and
						// bodies that do not parse reach the catch.
						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						// The code relies on ixvovia.hasil holding product entries with namaProduk,
						// hargaProduk and link_gambar.
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						// Closes the popup and tells the player. The countdown is not touched and
						// keeps running.
						galeriGagal (dialog);
						return;
					}

					// This runs outside the try. The reply's first eighteen hasil entries fill
					// rows 1 to 18 in order, with entry i going to row i + 1. The list must hold
					// at least eighteen entries for these reads.
					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					// Row prices are shown exactly as the server sends them; no ".00" is stripped
					// here, unlike the question price.
					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					// Resets the captured urlGambar to the bare folder. The question picture was
					// already loaded in OnCreate, so from here on the variable only feeds the row
					// addresses built next.
					urlGambar = "https://www.shop.example/images/galeri/";
					// Each row picture is the folder plus that entry's link_gambar, loaded and
					// square-cropped on its own. The eighteen loads run independently, so the rows
					// may fill in any order.
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// Answer button for the typed name and price. It validates the input, locks the
				// button, stops the countdown, refreshes the address and posts the answer. On a
				// parsed reply it moves to the result screen.
				btnJawabPertanyaan.Click += async delegate {
					// Both inputs are looked up on every click from the activity's current layout.
					// Their ids belong to this category's layout.
					TextView inputNama = FindViewById<TextView> (Resource.Id.txtInputaaaaaan);
					TextView inputHarga = FindViewById<TextView> (Resource.Id.txtInputaaaaaan2);

					// Both fields are required. Only exactly empty text is refused, so a single
					// space passes. A refusal leaves the countdown running and changes nothing
					// else.
					if( inputNama.Text == "" || inputHarga.Text == "" )
					{
						Toast.MakeText (this, "Silahkan isi jawaban anda", ToastLength.Long).Show ();
						return;
					}

					// Blocking HUD with a spinner over a black mask. It stays up through the
					// answer post and the advert request; tampilkanTunggu, or a failed post, dismisses it.
					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					// Disabled before the first await, so a second tap cannot send another answer
					// while this one is in flight. jawabanGagal enables it again.
					btnJawabPertanyaan.Enabled = false;

					// With the timer stopped, the countdown cannot reach zero and finish the
					// activity while the answer is in transit. CountSeconds keeps its value, so a
					// later restart resumes from where it stopped.
					aTimer.Stop ();

					// The same login hash as in the gallery request, computed again at click time
					// from the stored values.
					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						// Address refresh, as in the gallery request; if it fails, the answer is
						// treated as failed.
						await AmbilAlamatIP (defaultData.ipAddress);

						// Name and price go as separate fields, each uppercased with the current
						// culture. "Sepatu" and "150000" are sent as "SEPATU" and "150000", since
						// digits do not change.
						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawabanNamaProduk", inputNama.Text.ToUpper()),
							new KeyValuePair<string, string>("jawabanHargaProduk", inputHarga.Text.ToUpper()),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						// Same client setup as the gallery request: a new HttpClient carrying the
						// custom header.
						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);

						// A body that is not valid JSON for IxvoviaClass throws here and is
						// handled the same way as a network failure.
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						// Reopens the question: hides the HUD, enables the button again and
						// restarts the countdown.
						jawabanGagal (btnJawabPertanyaan);
						return;
					}

					// Reached only with a parsed reply. tampilkanTunggu replaces the whole layout,
					// so none of the question views above stay on screen.
					tampilkanTunggu (item);
				};
			}

			// Category 2: the product picture and name are shown, and the player picks the price
			// from three radio buttons. One holds the true price and two hold higher decoys.
			if (idKategoriSoal == "2") {
				SetContentView (Resource.Layout.GameTimType2);
				// Same tiling as category 1 with a different background image.
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.bghitamputiheiii));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				string namaProduk = Intent.GetStringExtra ("namaProduk");
				string hargaProduk = Intent.GetStringExtra ("hargaProduk");
				string linkGambar = Intent.GetStringExtra ("linkGambar");
				string timerSecond = Intent.GetStringExtra ("timerSecond");

				// The stripped price must parse as an integer below, because the decoys are
				// computed from it.
				hargaProduk = hargaProduk.Replace (".00", "");

				// Balance text from the extra. Categories 2 to 8 show it with an "Rp" prefix;
				// category 1 does not read it.
				string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

				// "Rp" is joined directly to the extra, so "25000" shows as "Rp25000".
				FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

				TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				// The three choices. Which one holds the true price is decided at random below.
				RadioButton rdoA = FindViewById<RadioButton> (Resource.Id.rdoA);
				RadioButton rdoB = FindViewById<RadioButton> (Resource.Id.rdoB);
				RadioButton rdoC = FindViewById<RadioButton> (Resource.Id.rdoC);

				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				string urlGambar = "https://www.shop.example/images/galeri/" + linkGambar;

				// A new Random for this screen. It picks two distinct offsets and the position of
				// the true price.
				Random random = new Random();

				// Next(1, 10) excludes its upper bound, so each offset is between 1 and 9.
				int jawabSatu = random.Next (1, 10);
				int jawabDua = jawabSatu;

				// Draws again until the second offset differs from the first, so the two decoys
				// never show the same amount. Each draw repeats the first offset with a chance of
				// one in nine.
				while (jawabDua == jawabSatu) {
					jawabDua = random.Next (1, 10);
				}

				// Each decoy is the true price plus its offset in thousands. With price "150000"
				// and offsets 3 and 7, the decoys are 153000 and 157000. Both are always above the
				// true price.
				int jawabSatuHigh = int.Parse (hargaProduk) + (jawabSatu * 1000);
				int jawabDuaHigh = int.Parse (hargaProduk) + (jawabDua * 1000);

				// Next(1, 4) yields 1, 2 or 3, which matches the three placements below, so one of
				// them always runs.
				int randomJawaban = random.Next (1, 4);

				// 1 puts the true price on A, 2 on B and 3 on C. The decoys fill the other two
				// buttons in offset order, first offset before second.
				if (randomJawaban == 1) {
					rdoA.Text = hargaProduk;
					rdoB.Text = jawabSatuHigh.ToString();
					rdoC.Text = jawabDuaHigh.ToString();
				} else if (randomJawaban == 2) {
					rdoA.Text = jawabSatuHigh.ToString();
					rdoB.Text = hargaProduk;
					rdoC.Text = jawabDuaHigh.ToString();
				} else if (randomJawaban == 3) {
					rdoA.Text = jawabSatuHigh.ToString();
					rdoB.Text = jawabDuaHigh.ToString();
					rdoC.Text = hargaProduk;
				}

				textQuestion.Text = pertanyaan;
				textAnswer.Text = namaProduk;
				// The price view is hidden because the price is the answer in this category.
				textValue.Visibility = ViewStates.Gone;
				textAnswer.Text = namaProduk;

				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoProduk);

				// Countdown set up exactly as in category 1: one tick per second, starting from
				// timerSecond.
				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// The gallery popup behaves exactly as in category 1: same layout, ids, request
				// and row filling.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					// The login hash is recomputed on every gallery click, so a login code changed
					// in the preferences is picked up by the next request.
					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						// The address must be fetched before the form below reads
						// defaultData.ipAddress.
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						// Bodies that do not parse end in galeriGagal; replies that parse are used
						// as they come.
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					// Rows are filled as in category 1, from hasil entries 0 to 17.
					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					// The captured urlGambar becomes the bare folder, as in category 1; the
					// question picture is already loaded.
					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// Answer button for the choices. The selected button's own text is the answer, so
				// the value sent is exactly the amount displayed.
				btnJawabPertanyaan.Click += async delegate {
					string jawaban = "";

					// Checked in the order A, B, C; the first checked button wins. If none is
					// checked, the answer stays empty.
					if( rdoA.Checked )
					{
						// Amounts are digits only, so uppercasing leaves them unchanged.
						jawaban = rdoA.Text.ToUpper();
					}
					else if( rdoB.Checked )
					{
						jawaban = rdoB.Text.ToUpper();
					}
					else if( rdoC.Checked )
					{
						jawaban = rdoC.Text.ToUpper();
					}

					// No choice made: a toast asks for one. The countdown keeps running and
					// nothing else changes.
					if( jawaban == "" )
					{
						Toast.MakeText (this, "Pilih Jawaban anda", ToastLength.Long).Show ();
						return;
					}

					// The same blocking HUD as in category 1. It stays until tampilkanTunggu or
					// jawabanGagal dismisses it.
					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					// The radios are locked too, so the choice cannot change while the answer is
					// in transit.
					rdoA.Enabled = false;
					rdoB.Enabled = false;
					rdoC.Enabled = false;
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						// A single jawaban field carries the chosen amount.
						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", jawaban),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						// All four controls are passed, so jawabanGagal unlocks the radios and the
						// button together.
						jawabanGagal (rdoA, rdoB, rdoC, btnJawabPertanyaan);
						return;
					}

					// The result screen replaces the question once the reply has parsed.
					tampilkanTunggu (item);
				};
			}

			// Category 3: the picture and name are shown and the price is typed. No background is
			// tiled, so the layout keeps its own background.
			if (idKategoriSoal == "3") {
				SetContentView (Resource.Layout.GameTimType3);
				
				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				string namaProduk = Intent.GetStringExtra ("namaProduk");
				string hargaProduk = Intent.GetStringExtra ("hargaProduk");
				string linkGambar = Intent.GetStringExtra ("linkGambar");
				string timerSecond = Intent.GetStringExtra ("timerSecond");

				hargaProduk = hargaProduk.Replace (".00", "");

				string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

				// Balance with its "Rp" prefix, as in category 2.
				FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

				TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				string urlGambar = "https://www.shop.example/images/galeri/" + linkGambar;

                textQuestion.Text = pertanyaan;
				textAnswer.Text = namaProduk;
				// The price view is hidden, since the price is the answer.
				textValue.Visibility = ViewStates.Gone;
				textAnswer.Text = namaProduk;

				// The question picture is square-cropped like the product pictures.
				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoProduk);

				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// Gallery popup with the same behaviour as in category 1.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					// The gallery reply is read the same way as in the other categories; a failed
					// request closes the popup.
					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					// Row addresses again use the galeri folder with each entry's link_gambar.
					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// The answer is the typed price from txtInputaaaaaan2; this category has no name
				// input.
				btnJawabPertanyaan.Click += async delegate {
					TextView inputHarga = FindViewById<TextView> (Resource.Id.txtInputaaaaaan2);

					// Empty input is refused with a toast, and the countdown continues.
					if( inputHarga.Text == "" )
					{
						Toast.MakeText (this, "Silahkan isi jawaban anda", ToastLength.Long).Show ();
						return;
					}

					// Blocking HUD while the answer is posted, as in the other categories.
					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						// The typed price is uppercased and sent in the single jawaban field.
						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", inputHarga.Text.ToUpper()),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						// Only the button is passed, since this layout has no radios to unlock.
						jawabanGagal (btnJawabPertanyaan);
						return;
					}

					tampilkanTunggu (item);
				};
			}

			// Category 4: a picture question with no product. The player types a free answer.
			if (idKategoriSoal == "4") {
				SetContentView (Resource.Layout.GameTimType4);
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.gradasi2));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				// No name or price extras are read in this category.
				string linkGambar = Intent.GetStringExtra ("linkGambar");
                string timerSecond = Intent.GetStringExtra ("timerSecond");

                string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

                FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

                TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				// Question pictures for this category come from the soal_tim folder, not galeri.
				string urlGambar = "https://www.shop.example/images/soal_tim/" + linkGambar;

				textQuestion.Text = pertanyaan;
				// The name and price views are hidden; only the question text and the picture
				// remain.
				textAnswer.Visibility = ViewStates.Gone;
				textValue.Visibility = ViewStates.Gone;

				// Loaded without CropSquareTransformation, so the view receives the whole picture
				// in its own proportions.
				Picasso.With(mContext).Load(urlGambar).Into(fotoProduk);

				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// The gallery still lists galeri products, with the same request and rows as in
				// category 1.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// The free-text answer comes from txtInputaaaaaan.
				btnJawabPertanyaan.Click += async delegate {
					TextView jawaban = FindViewById<TextView> (Resource.Id.txtInputaaaaaan);

					// Only exactly empty text is refused; any other text, including spaces, is
					// sent.
					if( jawaban.Text == "" )
					{
						Toast.MakeText (this, "Silahkan isi jawaban anda", ToastLength.Long).Show ();
						return;
					}

					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", jawaban.Text.ToUpper()),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						jawabanGagal (btnJawabPertanyaan);
						return;
					}

					tampilkanTunggu (item);
				};
			}

			// Category 5: the price is shown and the player picks the product name from three
			// radio buttons. The two wrong names come from the namaA and namaB extras.
			if (idKategoriSoal == "5") {
				SetContentView (Resource.Layout.GameTimType5);
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.bggggg));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				string namaProduk = Intent.GetStringExtra ("namaProduk");
				string hargaProduk = Intent.GetStringExtra ("hargaProduk");
				string linkGambar = Intent.GetStringExtra ("linkGambar");
				string timerSecond = Intent.GetStringExtra ("timerSecond");

				// Decoy names supplied by the launching screen; unlike category 2, nothing is
				// computed here.
				string namaA = Intent.GetStringExtra ("namaA");
				string namaB = Intent.GetStringExtra ("namaB");

				string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

				FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

				TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				RadioButton rdoA = FindViewById<RadioButton> (Resource.Id.rdoA);
				RadioButton rdoB = FindViewById<RadioButton> (Resource.Id.rdoB);
				RadioButton rdoC = FindViewById<RadioButton> (Resource.Id.rdoC);

				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				string urlGambar = "https://www.shop.example/images/galeri/" + linkGambar;

				Random random = new Random ();

				// Same placement scheme as category 2: 1 puts the true name on A, 2 on B, 3 on C,
				// and the decoys fill the rest in namaA, namaB order.
				int randomJawaban = random.Next (1, 4);

				if (randomJawaban == 1) {
					rdoA.Text = namaProduk;
					rdoB.Text = namaA;
					rdoC.Text = namaB;
				} else if (randomJawaban == 2) {
					rdoA.Text = namaA;
					rdoB.Text = namaProduk;
					rdoC.Text = namaB;
				} else if (randomJawaban == 3) {
					rdoA.Text = namaA;
					rdoB.Text = namaB;
					rdoC.Text = namaProduk;
				}
					
				textQuestion.Text = pertanyaan;
				// The price is shown as received; this branch does not strip ".00", so "150000.00"
				// appears unchanged.
				textValue.Text = hargaProduk;
				textAnswer.Visibility = ViewStates.Gone;

				// Product picture, square-cropped.
				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoProduk);

				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// Gallery popup identical to category 1's.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// Answer button for the name choice; it follows the same steps as category 2's.
				btnJawabPertanyaan.Click += async delegate {
					string jawaban = "";

					if( rdoA.Checked )
					{
						// Names are uppercased with the current culture before sending, so a
						// choice "Sepatu Lari" is sent as "SEPATU LARI".
						jawaban = rdoA.Text.ToUpper();
					}
					else if( rdoB.Checked )
					{
						jawaban = rdoB.Text.ToUpper();
					}
					else if( rdoC.Checked )
					{
						jawaban = rdoC.Text.ToUpper();
					}

					if( jawaban == "" )
					{
						Toast.MakeText (this, "Pilih Jawaban anda", ToastLength.Long).Show ();
						return;
					}

					// Blocking HUD; the radios and the button are locked right after it.
					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					rdoA.Enabled = false;
					rdoB.Enabled = false;
					rdoC.Enabled = false;
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", jawaban),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						// Unlocks all three radios and the button after a failed post.
						jawabanGagal (rdoA, rdoB, rdoC, btnJawabPertanyaan);
						return;
					}

					tampilkanTunggu (item);
				};
			}

			// Category 6: a video question. A WebView shows the linked page and the player types
			// an answer.
			if (idKategoriSoal == "6") {
				SetContentView (Resource.Layout.GameTimType6);
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.gradasi2));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				string pertanyaan = Intent.GetStringExtra ("pertanyaan");
				// Address of the video page, loaded below as given.
				string linkYoutube = Intent.GetStringExtra ("linkYoutube");
                string timerSecond = Intent.GetStringExtra ("timerSecond");

                string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

                FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

                TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				// Embedded browser for the video link.
				WebView browser = FindViewById<WebView>(Resource.Id.webView1);
				// A plain WebViewClient keeps link navigation inside this WebView rather than
				// handing it to a separate browser app.
				browser.SetWebViewClient(new WebViewClient());
				// Video pages rely on page script, so JavaScript is on; DOM storage below serves
				// the same page script.
				browser.Settings.JavaScriptEnabled = true;
				// Wide viewport together with overview mode scales the page so its full width fits
				// the view.
				browser.Settings.UseWideViewPort = true;
				browser.Settings.LoadWithOverviewMode = true;
				// Lets page script open windows without a user gesture.
				browser.Settings.JavaScriptCanOpenWindowsAutomatically = true; 
				browser.Settings.DomStorageEnabled = true;
				browser.Settings.SetRenderPriority(WebSettings.RenderPriority.High);
				// No pinch-zoom controls are shown over the video.
				browser.Settings.BuiltInZoomControls = false;

				// Loads the address from the linkYoutube extra exactly as given; the code does not
				// check it.
				browser.LoadUrl (linkYoutube);

				textQuestion.Text = pertanyaan;
				// The name and price views are hidden, since this question has no product.
				textAnswer.Visibility = ViewStates.Gone;
				textValue.Visibility = ViewStates.Gone;

				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				// Only the gallery handler uses this variable, and it sets the folder address
				// again before building row URLs.
				string urlGambar = "https://www.shop.example/images/galeri/";

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// Gallery popup as in category 1; it fills on top of the video screen while the
				// video keeps its state.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// The free-text answer from txtInputaaaaaan, sent uppercased.
				btnJawabPertanyaan.Click += async delegate {
					TextView jawaban = FindViewById<TextView> (Resource.Id.txtInputaaaaaan);

					if( jawaban.Text == "" )
					{
						Toast.MakeText (this, "Silahkan isi jawaban anda", ToastLength.Long).Show ();
						return;
					}

					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", jawaban.Text.ToUpper()),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						jawabanGagal (btnJawabPertanyaan);
						return;
					}

					tampilkanTunggu (item);
				};
			}

			// Category 7: the picture and the price are shown, and the player types the product
			// name.
			if (idKategoriSoal == "7") {
				SetContentView (Resource.Layout.GameTimType7);
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.bggggg));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				string namaProduk = Intent.GetStringExtra ("namaProduk");
				string hargaProduk = Intent.GetStringExtra ("hargaProduk");
				string linkGambar = Intent.GetStringExtra ("linkGambar");
                string timerSecond = Intent.GetStringExtra ("timerSecond");

                // The stripped price is used only for display in this category.
                hargaProduk = hargaProduk.Replace (".00", "");

                string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

                FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

                TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				string urlGambar = "https://www.shop.example/images/galeri/" + linkGambar;

				textQuestion.Text = pertanyaan;
				// Price with an "Rp" prefix after the ".00" strip, so "150000.00" shows as
				// "Rp150000".
				textValue.Text = "Rp" + hargaProduk;
				// The name view is hidden, since the name is the answer.
				textAnswer.Visibility = ViewStates.Gone;

				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoProduk);

				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// Gallery popup identical to category 1's.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// Answer button for the typed name; it uses the same lock, stop, post and result
				// steps as the other typed categories.
				btnJawabPertanyaan.Click += async delegate {
					TextView inputNama = FindViewById<TextView> (Resource.Id.txtInputaaaaaan);

					// The name field must not be empty; with empty text only the toast is shown.
					if( inputNama.Text == "" )
					{
						Toast.MakeText (this, "Silahkan isi jawaban anda", ToastLength.Long).Show ();
						return;
					}

					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", inputNama.Text.ToUpper()),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						jawabanGagal (btnJawabPertanyaan);
						return;
					}

					tampilkanTunggu (item);
				};
			}

			// Category 8: the picture and the name are shown, and the player types the price into
			// txtInputaaaaaan2.
			if (idKategoriSoal == "8") {
				SetContentView (Resource.Layout.GameTimType8);
				BitmapDrawable bitmapDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Resources, Resource.Drawable.tim_bg_2));
				bitmapDrawable.SetTileModeXY(Shader.TileMode.Repeat,Shader.TileMode.Repeat);
				RelativeLayout myRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.paymentLayout);
				myRelativeLayout.SetBackgroundDrawable (bitmapDrawable);

				string pertanyaan = Intent.GetStringExtra ("pertanyaan");

				string namaProduk = Intent.GetStringExtra ("namaProduk");
				string hargaProduk = Intent.GetStringExtra ("hargaProduk");
				string linkGambar = Intent.GetStringExtra ("linkGambar");
                string timerSecond = Intent.GetStringExtra ("timerSecond");

                // The stripped price is read but not displayed, because it is the answer here.
                hargaProduk = hargaProduk.Replace (".00", "");

                string saldoTingkat = Intent.GetStringExtra ("saldoTingkat");

                FindViewById<TextView> (Resource.Id.txtSaldoTingkat).Text = "Rp" + saldoTingkat;

                TextView textQuestion = FindViewById<TextView> (Resource.Id.textView2);
				TextView textAnswer = FindViewById<TextView> (Resource.Id.textView3);
				TextView textValue = FindViewById<TextView> (Resource.Id.textView4);

				Button btnJawabPertanyaan = FindViewById<Button> (Resource.Id.button1);
				Button btnGaleriTim = FindViewById<Button> (Resource.Id.button2);

				ImageView fotoProduk = FindViewById<ImageView> (Resource.Id.imageView2);

				string urlGambar = "https://www.shop.example/images/galeri/" + linkGambar;

				textQuestion.Text = pertanyaan;
				textAnswer.Text = namaProduk;
				// The price view is hidden while the name stays visible.
				textValue.Visibility = ViewStates.Gone;
				textAnswer.Text = namaProduk;

				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoProduk);

				aTimer.Interval = 1000;
				aTimer.Elapsed += OnTimedEvent;

				CountSeconds = int.Parse(timerSecond);
				aTimer.Start();

				// Gallery popup identical to category 1's.
				btnGaleriTim.Click += async delegate(object sender, EventArgs e) {
					Dialog dialog = new Dialog(this);
					dialog.Window.RequestFeature(WindowFeatures.NoTitle);
					View view = LayoutInflater.Inflate(Resource.Layout.PopUpGaleriTim, null);
					dialog.SetContentView(view);
					dialog.Show();

					Button closeDialog = view.FindViewById<Button> (Resource.Id.closedialog);

					closeDialog.Click += delegate {
						dialog.Dismiss();
					};

					TextView textNamaProduk1 = (TextView)view.FindViewById(Resource.Id.textView9);
					TextView textNamaProduk2 = (TextView)view.FindViewById(Resource.Id.textView14);
					TextView textNamaProduk3 = (TextView)view.FindViewById(Resource.Id.textView19);
					TextView textNamaProduk4 = (TextView)view.FindViewById(Resource.Id.textView24);
					TextView textNamaProduk5 = (TextView)view.FindViewById(Resource.Id.textView29);
					TextView textNamaProduk6 = (TextView)view.FindViewById(Resource.Id.textView34);
					TextView textNamaProduk7 = (TextView)view.FindViewById(Resource.Id.textView39);
					TextView textNamaProduk8 = (TextView)view.FindViewById(Resource.Id.textView44);
					TextView textNamaProduk9 = (TextView)view.FindViewById(Resource.Id.textView49);
					TextView textNamaProduk10 = (TextView)view.FindViewById(Resource.Id.textView54);
					TextView textNamaProduk11 = (TextView)view.FindViewById(Resource.Id.textView59);
					TextView textNamaProduk12 = (TextView)view.FindViewById(Resource.Id.textView64);
					TextView textNamaProduk13 = (TextView)view.FindViewById(Resource.Id.textView69);
					TextView textNamaProduk14 = (TextView)view.FindViewById(Resource.Id.textView74);
					TextView textNamaProduk15 = (TextView)view.FindViewById(Resource.Id.textView79);
					TextView textNamaProduk16 = (TextView)view.FindViewById(Resource.Id.textView84);
					TextView textNamaProduk17 = (TextView)view.FindViewById(Resource.Id.textView89);
					TextView textNamaProduk18 = (TextView)view.FindViewById(Resource.Id.textView94);

					TextView textHargaProduk1 = (TextView)view.FindViewById(Resource.Id.textView11);
					TextView textHargaProduk2 = (TextView)view.FindViewById(Resource.Id.textView16);
					TextView textHargaProduk3 = (TextView)view.FindViewById(Resource.Id.textView21);
					TextView textHargaProduk4 = (TextView)view.FindViewById(Resource.Id.textView26);
					TextView textHargaProduk5 = (TextView)view.FindViewById(Resource.Id.textView31);
					TextView textHargaProduk6 = (TextView)view.FindViewById(Resource.Id.textView36);
					TextView textHargaProduk7 = (TextView)view.FindViewById(Resource.Id.textView41);
					TextView textHargaProduk8 = (TextView)view.FindViewById(Resource.Id.textView46);
					TextView textHargaProduk9 = (TextView)view.FindViewById(Resource.Id.textView51);
					TextView textHargaProduk10 = (TextView)view.FindViewById(Resource.Id.textView56);
					TextView textHargaProduk11 = (TextView)view.FindViewById(Resource.Id.textView61);
					TextView textHargaProduk12 = (TextView)view.FindViewById(Resource.Id.textView66);
					TextView textHargaProduk13 = (TextView)view.FindViewById(Resource.Id.textView71);
					TextView textHargaProduk14 = (TextView)view.FindViewById(Resource.Id.textView76);
					TextView textHargaProduk15 = (TextView)view.FindViewById(Resource.Id.textView81);
					TextView textHargaProduk16 = (TextView)view.FindViewById(Resource.Id.textView86);
					TextView textHargaProduk17 = (TextView)view.FindViewById(Resource.Id.textView91);
					TextView textHargaProduk18 = (TextView)view.FindViewById(Resource.Id.textView96);

					ImageView fotoProdukTim1 = (ImageView)view.FindViewById (Resource.Id.imageView1);
					ImageView fotoProdukTim2 = (ImageView)view.FindViewById (Resource.Id.imageView2);
					ImageView fotoProdukTim3 = (ImageView)view.FindViewById (Resource.Id.imageView3);
					ImageView fotoProdukTim4 = (ImageView)view.FindViewById (Resource.Id.imageView4);
					ImageView fotoProdukTim5 = (ImageView)view.FindViewById (Resource.Id.imageView5);
					ImageView fotoProdukTim6 = (ImageView)view.FindViewById (Resource.Id.imageView6);
					ImageView fotoProdukTim7 = (ImageView)view.FindViewById (Resource.Id.imageView7);
					ImageView fotoProdukTim8 = (ImageView)view.FindViewById (Resource.Id.imageView8);
					ImageView fotoProdukTim9 = (ImageView)view.FindViewById (Resource.Id.imageView9);
					ImageView fotoProdukTim10 = (ImageView)view.FindViewById (Resource.Id.imageView10);
					ImageView fotoProdukTim11 = (ImageView)view.FindViewById (Resource.Id.imageView11);
					ImageView fotoProdukTim12 = (ImageView)view.FindViewById (Resource.Id.imageView12);
					ImageView fotoProdukTim13 = (ImageView)view.FindViewById (Resource.Id.imageView13);
					ImageView fotoProdukTim14 = (ImageView)view.FindViewById (Resource.Id.imageView14);
					ImageView fotoProdukTim15 = (ImageView)view.FindViewById (Resource.Id.imageView15);
					ImageView fotoProdukTim16 = (ImageView)view.FindViewById (Resource.Id.imageView16);
					ImageView fotoProdukTim17 = (ImageView)view.FindViewById (Resource.Id.imageView17);
					ImageView fotoProdukTim18 = (ImageView)view.FindViewById (Resource.Id.imageView18);

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formGaleriTim = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "ambilGaleriTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formGaleriTim);

						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						galeriGagal (dialog);
						return;
					}

					textNamaProduk1.Text = item.ixvovia.hasil[0].namaProduk;
					textNamaProduk2.Text = item.ixvovia.hasil[1].namaProduk;
					textNamaProduk3.Text = item.ixvovia.hasil[2].namaProduk;
					textNamaProduk4.Text = item.ixvovia.hasil[3].namaProduk;
					textNamaProduk5.Text = item.ixvovia.hasil[4].namaProduk;
					textNamaProduk6.Text = item.ixvovia.hasil[5].namaProduk;
					textNamaProduk7.Text = item.ixvovia.hasil[6].namaProduk;
					textNamaProduk8.Text = item.ixvovia.hasil[7].namaProduk;
					textNamaProduk9.Text = item.ixvovia.hasil[8].namaProduk;
					textNamaProduk10.Text = item.ixvovia.hasil[9].namaProduk;
					textNamaProduk11.Text = item.ixvovia.hasil[10].namaProduk;
					textNamaProduk12.Text = item.ixvovia.hasil[11].namaProduk;
					textNamaProduk13.Text = item.ixvovia.hasil[12].namaProduk;
					textNamaProduk14.Text = item.ixvovia.hasil[13].namaProduk;
					textNamaProduk15.Text = item.ixvovia.hasil[14].namaProduk;
					textNamaProduk16.Text = item.ixvovia.hasil[15].namaProduk;
					textNamaProduk17.Text = item.ixvovia.hasil[16].namaProduk;
					textNamaProduk18.Text = item.ixvovia.hasil[17].namaProduk;

					textHargaProduk1.Text = item.ixvovia.hasil[0].hargaProduk;
					textHargaProduk2.Text = item.ixvovia.hasil[1].hargaProduk;
					textHargaProduk3.Text = item.ixvovia.hasil[2].hargaProduk;
					textHargaProduk4.Text = item.ixvovia.hasil[3].hargaProduk;
					textHargaProduk5.Text = item.ixvovia.hasil[4].hargaProduk;
					textHargaProduk6.Text = item.ixvovia.hasil[5].hargaProduk;
					textHargaProduk7.Text = item.ixvovia.hasil[6].hargaProduk;
					textHargaProduk8.Text = item.ixvovia.hasil[7].hargaProduk;
					textHargaProduk9.Text = item.ixvovia.hasil[8].hargaProduk;
					textHargaProduk10.Text = item.ixvovia.hasil[9].hargaProduk;
					textHargaProduk11.Text = item.ixvovia.hasil[10].hargaProduk;
					textHargaProduk12.Text = item.ixvovia.hasil[11].hargaProduk;
					textHargaProduk13.Text = item.ixvovia.hasil[12].hargaProduk;
					textHargaProduk14.Text = item.ixvovia.hasil[13].hargaProduk;
					textHargaProduk15.Text = item.ixvovia.hasil[14].hargaProduk;
					textHargaProduk16.Text = item.ixvovia.hasil[15].hargaProduk;
					textHargaProduk17.Text = item.ixvovia.hasil[16].hargaProduk;
					textHargaProduk18.Text = item.ixvovia.hasil[17].hargaProduk;

					urlGambar = "https://www.shop.example/images/galeri/";
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[0].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim1);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[1].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim2);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[2].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim3);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[3].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim4);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[4].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim5);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[5].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim6);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[6].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim7);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[7].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim8);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[8].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim9);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[9].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim10);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[10].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim11);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[11].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim12);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[12].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim13);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[13].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim14);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[14].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim15);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[15].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim16);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[16].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim17);
					Picasso.With(mContext).Load(urlGambar+item.ixvovia.hasil[17].link_gambar).Transform(new CropSquareTransformation()).Into(fotoProdukTim18);
				};

				// Answer button for the typed price; it sends a single jawaban field, unlike
				// category 1's two fields.
				btnJawabPertanyaan.Click += async delegate {
					TextView inputHarga = FindViewById<TextView> (Resource.Id.txtInputaaaaaan2);

					// Empty price input is refused and the countdown continues.
					if( inputHarga.Text == "" )
					{
						Toast.MakeText (this, "Silahkan isi jawaban anda", ToastLength.Long).Show ();
						return;
					}

					AndHUD.Shared.Show (this, "Sedang menjawab...", -1, MaskType.Black, null, null, true, null);
					btnJawabPertanyaan.Enabled = false;

					aTimer.Stop ();

					string hash = MD5Hash(ap.getNamaUser()).ToLower();
					hash = hash + ap.getLoginCode();
					hash = MD5Hash (hash).ToLower();

					IxvoviaClass item;
					try {
						await AmbilAlamatIP (defaultData.ipAddress);

						var formJawabSoal = new FormUrlEncodedContent(new[] {
							new KeyValuePair<string, string>("function", "jawabSoalTim"),
							new KeyValuePair<string, string>("username", ap.getNamaUser()),
							new KeyValuePair<string, string>("hashLogin", hash),
							new KeyValuePair<string, string>("jawaban", inputHarga.Text.ToUpper()),
							new KeyValuePair<string, string>("ipAddress", defaultData.ipAddress),
							new KeyValuePair<string, string>("browser", defaultData.application)
						});

						var http = new System.Net.Http.HttpClient();
						http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

						var httpResponse = await http.PostAsync(defaultData.linkWebsite + defaultData.linkApi, formJawabSoal);
						item = JsonConvert.DeserializeObject<IxvoviaClass>(await httpResponse.Content.ReadAsStringAsync());
					} catch (Exception) {
						jawabanGagal (btnJawabPertanyaan);
						return;
					}

					tampilkanTunggu (item);
				};
			}
		}

		/// <summary>
		/// Result screen after a parsed answer reply. It swaps the layout, shows the reward figures
		/// from the reply's first entry, starts TimService when the amount is positive, then
		/// fetches and shows one advert. It runs on the UI thread, called from the answer handlers,
		/// which do not await it.
		/// </summary>
		public async void tampilkanTunggu(IxvoviaClass item)
		{
			// Replaces the question layout. From this call on, the countdown label, inputs and
			// buttons of the question are no longer on screen.
			SetContentView (Resource.Layout.GameTimTunggu);

			TextView txtNamaMedal = FindViewById<TextView> (Resource.Id.txtNamaMedal);
			TextView txtNilaiTrx = FindViewById<TextView> (Resource.Id.txtNilaiTrx);
			TextView txtJudulIklan = FindViewById<TextView> (Resource.Id.txtJudulIklan);
			TextView txtKeteranganIklan = FindViewById<TextView> (Resource.Id.txtKeteranganIklan);

			// Reward line built from the reply's first entry. With nilaiTekan "5000",
			// rewardBertambah "2" and tiketBertambah "1" it reads "Rp5000 | 2 medali | 1 tiket".
			txtNilaiTrx.Text = "Rp" + item.ixvovia.hasil [0].nilaiTekan + " | " + item.ixvovia.hasil [0].rewardBertambah + " medali | " + item.ixvovia.hasil[0].tiketBertambah + " tiket";

			// nilaiTekan must be integer text. Only a value above zero, such as "5000", starts the
			// service; "0" does not.
			if (int.Parse (item.ixvovia.hasil [0].nilaiTekan) > 0) {
				// Started with the application context, so the service is not bound to this
				// activity.
				this.StartService (new Intent(mContext, typeof(TimService)));
			}

			// The advert request is a GET with the function in the query string. Unlike the form
			// posts, it carries no user name or hash.
			// A failed advert request leaves the result without an advert.
			IxvoviaClass iklanItem = null;
			try {
				// A new client with the same custom header as the posts.
				var http = new System.Net.Http.HttpClient();
				http.DefaultRequestHeaders.Add(defaultData.headerName, defaultData.headerData);

				iklanItem = JsonConvert.DeserializeObject<IxvoviaClass>(await http.GetStringAsync(defaultData.linkWebsite + defaultData.linkApi+ "?function=iklan"));
			} catch (Exception) {
			}

			// The HUD is dismissed only after the advert response, so the spinner covers the
			// result figures until then.
			AndHUD.Shared.Dismiss (this);
			// In the result layout, imageView2 holds the advert picture.
			ImageView fotoIklan = FindViewById<ImageView> (Resource.Id.imageView2);
			// In this layout, closedialog is the button that ends the activity.
			Button btnTutup = FindViewById<Button> (Resource.Id.closedialog);

			// Only the first advert entry is shown; with none, the advert views stay as they are.
			if (iklanItem?.ixvovia?.hasil?.Count > 0) {
				// Advert pictures come from the images folder itself, not from galeri: the folder
				// followed by the entry's foto value.
				string urlGambar = "https://www.shop.example/images/"+iklanItem.ixvovia.hasil[0].foto;

				// Title and description of the first advert entry, shown as received.
				txtJudulIklan.Text = iklanItem.ixvovia.hasil [0].judul;
				txtKeteranganIklan.Text = iklanItem.ixvovia.hasil [0].keterangan;

				// The advert picture is square-cropped like the product pictures.
				Picasso.With(mContext).Load(urlGambar).Transform(new CropSquareTransformation()).Into(fotoIklan);
			}

			// Closing the result screen finishes the activity, which returns the player to the
			// screen that launched it.
			btnTutup.Click += delegate {
				Finish();
			};
		}

		/// <summary>
		/// Countdown tick, raised on a timer thread. All view and counter work is posted to the UI
		/// thread.
		/// </summary>
		private void OnTimedEvent(object sender, ElapsedEventArgs e)
		{
			// RunOnUiThread queues the lambda, so each tick's read, display and decrement happen
			// together on the UI thread.
			RunOnUiThread (() => {
				// textView6 is the countdown label. It is looked up on every tick from the layout
				// currently set.
				TextView textView6 = FindViewById<TextView> (Resource.Id.textView6);
				// The value is shown before it is decremented, so a start of 30 displays 30s first
				// and 1s last.
				textView6.Text = System.Convert.ToString(CountSeconds) + "s";
				CountSeconds--;

				// Only an exact zero ends the question. The toast reports the late answer, the
				// timer stops so no more ticks are raised, and Finish closes the activity.
				if( CountSeconds == 0 )
				{
					Toast.MakeText (this, "Terlambat menjawab soal", ToastLength.Long).Show ();
					// Stopped before Finish, so no further tick is raised for the finishing
					// activity.
					aTimer.Stop ();
					Finish ();
				}
			});
		}

		/// <summary>
		/// Stops the timer when the activity is destroyed, whether by Finish, the up arrow or the
		/// system, so no more ticks are raised for it.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			aTimer.Stop ();
		}

		// A gallery that could not be fetched: the popup is closed and the question stays as it is.
		void galeriGagal (Dialog dialog)
		{
			// Dismisses the popup that was shown before the request started.
			dialog.Dismiss ();
			Toast.MakeText (this, "Gagal menghubungkan ke server, coba lagi...", ToastLength.Long).Show ();
		}

		// An answer that did not reach the server: the question is open again for another try.
		void jawabanGagal (params View[] tombol)
		{
			// Removes the HUD that was shown when the answer was sent.
			AndHUD.Shared.Dismiss (this);
			Toast.MakeText (this, "Gagal menghubungkan ke server, coba lagi...", ToastLength.Long).Show ();
			// Each control passed in is enabled again: just the button for typed answers, or the
			// three radios and the button for choices.
			foreach (var t in tombol)
				t.Enabled = true;
			// Restarts the countdown from the seconds left when the answer was sent, because
			// CountSeconds is not reset.
			aTimer.Start ();
		}

		/// <summary>
		/// Fetches the external address and stores it in defaultData.ipAddress. Callers await it
		/// before building a form, so the form holds the new value. Any failure reaches the
		/// caller's try.
		/// </summary>
		public async Task AmbilAlamatIP(string temp)
		{
			defaultData.ipAddress = await GetExternalIP ();
		}

		/// <summary>
		/// Asks the public ipify service for the device's public address. The reply body is the
		/// address as plain text and is returned unchanged.
		/// </summary>
		async Task<string> GetExternalIP()
		{
			// The client is disposed after its single request.
			using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient()) {
				return await client.GetStringAsync("https://api.ipify.org/");
			}
		}

		/// <summary>
		/// Picasso transformation that crops a bitmap to its centred square. The question, gallery
		/// and advert pictures all use it; category 4's question picture does not.
		/// </summary>
		public class CropSquareTransformation : Java.Lang.Object, Square.Picasso.ITransformation
		{
			/// <summary>
			/// Picasso calls this with the decoded bitmap before the result is cached and set into
			/// the view.
			/// </summary>
			public Bitmap Transform (Bitmap source)
			{
				// The side is the shorter dimension, and the offsets centre the square. A 400 ×
				// 300 source gives size 300, x 50 and y 0, so columns 50 to 349 are kept.
				int size = Math.Min (source.Width, source.Height);
				int x = (source.Width - size)/2;
				int y = (source.Height - size)/2;
				// Copies the square region that starts at (x, y), with the side length in both
				// directions.
				Bitmap result = Bitmap.CreateBitmap (source, x, y, size, size);

				// Picasso expects a transformation to recycle its input when it returns a
				// different bitmap. CreateBitmap can return the source itself, for example for an
				// already square immutable bitmap, and recycling it then would destroy the result,
				// hence the check.
				if (result != source) {
					source.Recycle ();
				}
				return result;
			}

			/// <summary>
			/// Cache key that Picasso combines with the address, so cropped and uncropped loads of
			/// the same picture are cached separately.
			/// </summary>
			public string Key
			{
				get { return "square()"; }
			}
		}

		/// <summary>
		/// Handles the up arrow enabled in OnCreate. It finishes the activity and drops the current
		/// question or result; other items go to the base class.
		/// </summary>
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			int id = item.ItemId;
			// Android.Resource.Id.Home is the id the action bar gives the up arrow.
			if (id == Android.Resource.Id.Home) {
				Finish ();
				return true;
			}

			return base.OnOptionsItemSelected (item);
		}

		/// <summary>
		/// MD5 digest of the text as lowercase hexadecimal: 32 characters for the 16-byte digest.
		/// </summary>
		public static string MD5Hash(string text)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider ();
			// ASCII encoding replaces each character outside ASCII with "?" before hashing.
			x.ComputeHash (Encoding.ASCII.GetBytes (text));
			// Hash holds the digest from the last ComputeHash call.
			byte[] bytes = x.Hash;
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			for (int i = 0; i < bytes.Length; i++) {
				// "x2" writes each byte as two lowercase hex digits, padded with a zero, so byte
				// 10 becomes "0a" and byte 255 becomes "ff".
				sb.Append (bytes [i].ToString ("x2"));
			}
			return sb.ToString ();
		}
	}
}
