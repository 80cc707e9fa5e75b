/*
 * Lists the products of one category, picked by the "kategori" intent extra, in a RecyclerView.
 * Each fetch goes through CrewManifest, stores its result in SharedData.CrewManifest and wraps it
 * in a new CrewMemberRecyclerViewAdapter. Changing the sort spinner, editing the search box or
 * pressing the search button refetches with the current sort position and search text, then swaps
 * in a fresh adapter. Tapping a row opens CrewMemberProfileActivity with the row position. When
 * the list view cannot be set up, internetRecon hands control to InternetReconnect and closes this
 * screen.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Views.InputMethods;
using Square.Picasso;

namespace RalriRa {
	[Activity (Label = "Galeri", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class Galeri : Activity
	{
		RecyclerView _recyclerView;
		RecyclerView.LayoutManager _layoutManager;
		CrewMemberRecyclerViewAdapter _adapter;
		MyActionBarDrawerToggle _drawerToggle;

		EditText _sesuatu;
		Button _btnCari;
		ProgressDialog _progressDialog;
		/// <summary>
		/// The spinner dialog stays up across the first awaited fetch and is only dismissed at the
		/// end, after all handlers are wired.
		/// </summary>
		protected override async void OnCreate (Bundle bundle)
		{		
			base.OnCreate (bundle);

			ActionBar.SetHomeButtonEnabled (true);
			ActionBar.SetDisplayHomeAsUpEnabled (true);
			SetContentView (Resource.Layout.Galeri);
            
			ActionBar.SetIcon(Resource.Drawable.cart_ic);

			_sesuatu = FindViewById<EditText> (Resource.Id.editText1);
			_btnCari = FindViewById<Button> (Resource.Id.btnCari);

			_progressDialog = new ProgressDialog(this);
			_progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
			_progressDialog.SetMessage("Menghubungkan ke server...");
			_progressDialog.Show ();

			//pembuatan layout
			if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
				_layoutManager = new Android.Support.V7.Widget.LinearLayoutManager (this, LinearLayoutManager.Vertical, false);
			else
				_layoutManager = new Android.Support.V7.Widget.LinearLayoutManager (this, LinearLayoutManager.Horizontal, false);

			// If the RecyclerView cannot be found or configured, the screen is replaced by the
			// reconnect screen.
			try{
				// Plug the layoutmanager into the recyclerview
				_recyclerView = FindViewById<RecyclerView> (Resource.Id.recyclerView);
				_recyclerView.SetLayoutManager(_layoutManager);
			}catch{
				internetRecon("MainActivity");
			}
				

			Android.Widget.Spinner spinUrutan = FindViewById<Android.Widget.Spinner>(Resource.Id.spinner1);
			// The spinner position of these entries is the sort code sent to the server, so "Harga
			// terendah" at position 2 is sent as "2"; the order must match what the fetch methods
			// expect.
			var listItems = new string[]
			{
				"Nama (a-z)",
				"Nama (z-a)",
				"Harga terendah",
				"Harga tertinggi",
				"Terbaru",
				"Terlama"
			};

			var adapterA = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, listItems);
			adapterA.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
			spinUrutan.Adapter = adapterA;

				// Codes "1" to "6" pick a title; any other value, null included, leaves the
				// Activity label "Galeri" as the title.
				string kategori = Intent.GetStringExtra ("kategori");
				if (kategori == "1")
					Title = "Produk Man Shoes";
				else if (kategori == "2")
					Title = "Produk Lady Shoes";
				else if (kategori == "3")
					Title = "Produk Kid Shoes";
				else if (kategori == "4")
					Title = "Produk Lady Sandals";
				else if (kategori == "5")
					Title = "Produk Man Sandals";
				else if (kategori == "6")
					Title = "Produk Running Shoes";


				// The first load uses sort code "0", which matches the first spinner entry "Nama
				// (a-z)", and passes no search text.
				SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinciNoSpace(kategori, "0");

				try{
					_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
					_adapter.ItemClick += OnItemClick;
					_recyclerView.SetAdapter (_adapter);
				}catch{
					internetRecon("MainActivity");
				}

				// Shared by the three handlers below, which each overwrite them before use.
				int urutan;
				string sesuatu;

				spinUrutan.ItemSelected += async (b, c) => {
					urutan = spinUrutan.SelectedItemPosition;
						sesuatu = _sesuatu.Text;
						// Only "", null or a single space count as no search; two spaces or
						// "sepatu" take the search branch, e.g. GetAllCrewAsyncRinci(kategori,
						// "sepatu", "2").
						if(sesuatu == "" || sesuatu == null || sesuatu == " "){
							SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinciNoSpace(kategori, urutan.ToString());
							_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
							_adapter.ItemClick += OnItemClick;
							// A new adapter has no subscribers, so OnItemClick is attached again
							// before swapping; passing true clears the views of the old adapter.
							_recyclerView.SwapAdapter (_adapter, true);
						}else{
							SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinci(kategori, sesuatu, urutan.ToString());
							_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
							_adapter.ItemClick += OnItemClick;
							_recyclerView.SwapAdapter (_adapter, true);
						}
				};

				// Runs after every edit of the search box, so each keystroke starts its own fetch.
				_sesuatu.TextChanged += async (b, c) => {
					urutan = spinUrutan.SelectedItemPosition;
					sesuatu = _sesuatu.Text;
					if(sesuatu == "" || sesuatu == null || sesuatu == " "){
						SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinciNoSpace(kategori, urutan.ToString());
						_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
						_adapter.ItemClick += OnItemClick;
						_recyclerView.SwapAdapter (_adapter, true);
					}else{
						SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinci(kategori, sesuatu, urutan.ToString());
						_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
						_adapter.ItemClick += OnItemClick;
						_recyclerView.SwapAdapter (_adapter, true);
					}
				};

				// Repeats the same fetch on demand, with the current sort and text.
				_btnCari.Click += async (b, c) => {
					urutan = spinUrutan.SelectedItemPosition;
					sesuatu = _sesuatu.Text;
					if(sesuatu == "" || sesuatu == null || sesuatu == " "){
						SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinciNoSpace(kategori, urutan.ToString());
						_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
						_adapter.ItemClick += OnItemClick;
						_recyclerView.SwapAdapter (_adapter, true);
					}else{
						SharedData.CrewManifest = await CrewManifest.GetAllCrewAsyncRinci(kategori, sesuatu, urutan.ToString());
						_adapter = new CrewMemberRecyclerViewAdapter (SharedData.CrewManifest, this.Resources);
						_adapter.ItemClick += OnItemClick;
						_recyclerView.SwapAdapter (_adapter, true);
					}


				};

			_progressDialog.Dismiss();
		}

		/// <summary>
		/// The Home id is the up arrow enabled in OnCreate; it simply closes this screen.
		/// </summary>
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home) {
				Finish ();
				return true;
			}

			return base.OnOptionsItemSelected (item);
		}

		/// <summary>
		/// Only the position is passed, and it indexes the list the current adapter was built from,
		/// the same list stored in SharedData.CrewManifest.
		/// </summary>
		void OnItemClick (object sender, int position){
			var crewDetailIntent = new Android.Content.Intent (this, typeof (CrewMemberProfileActivity));
			crewDetailIntent.PutExtra ("index", position);
			StartActivity (crewDetailIntent);
		}

		/// <summary>
		/// Finishing after StartActivity takes this screen off the back stack, so returning from
		/// the reconnect screen does not land here.
		/// </summary>
		public void internetRecon(string namaActivity)
		{
			var intent = new Intent(this, typeof(InternetReconnect));
			intent.PutExtra("activity", namaActivity);
			StartActivity(intent);
			Finish ();
		}
		public void tutupGaleri(){
			Finish ();
		}
	}


}
