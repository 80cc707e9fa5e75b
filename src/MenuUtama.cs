/*
 * Hosts a navigation drawer whose entries come from two parallel string-array resources, and swaps
 * a PlanetFragment into the content frame for the chosen entry. On creation it also reads a
 * "pergiKe" extra of the form "target|id" and routes to another activity, a drawer position, a
 * product lookup or a browser page. Public methods show confirmation dialogs and then run chains
 * of GET requests through FetchUserAsync, deserializing the JSON replies with Newtonsoft. Most
 * network failures hand off to InternetReconnect through internetRecon, which also finishes this
 * activity. The fields data1, username and tanggalWaktu are shared by these flows.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Runtime;
using Android.Content.PM;
using Java.Lang;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Macaw.UIComponents.Common;
using Android.Support.V4.App;
using Android.Net;
using AndroidHUD;
using Android.Telephony;
using Android.Graphics;

namespace RalriRa
{	
	/// <summary>
	/// Locked to portrait, so rotation does not recreate the activity; the Configuration handler
	/// below only forwards other changes to the drawer toggle.
	/// </summary>
	[Activity (Label = "Menu Utama", ScreenOrientation = ScreenOrientation.Portrait)]			
	public class MenuUtama : Android.App.Activity
	{		
        //Deklarasi Variable-variable
		private DrawerLayout _drawer;
		/// <summary>
		/// Links the drawer's open and close events to the action bar home icon. It is created in
		/// OnCreate and must exist before OnPostCreate, OnConfigurationChanged and
		/// OnOptionsItemSelected use it.
		/// </summary>
		private MyActionBarDrawerToggle _drawerToggle;
		private ListView _drawerList;
		/// <summary>
		/// One entry per icon resource, built in OnCreate and handed to the ListAdapter backing the
		/// drawer list.
		/// </summary>
		private List<pilihanMenu> mItems;
		/// <summary>
		/// Keeps the activity label captured at startup and is shown as the action bar title while
		/// the drawer is open.
		/// </summary>
		private string _drawerTitle;
		/// <summary>
		/// Title of the most recently selected drawer entry; SelectItem updates it, and the
		/// DrawerClosed handler puts it back in the action bar.
		/// </summary>
		private string _title;
		/// <summary>
		/// The two arrays are read by the same index. The loop in OnCreate runs over the icon
		/// array's length, so the title array needs at least as many entries.
		/// </summary>
		private string[] _planetTitles, _planetIcon;	
        private AmbilWaktu dataWaktu = new AmbilWaktu();
        /// <summary>
        /// Overwritten with the server time reply each time ambilTanggal succeeds.
        /// </summary>
        private TanggalWaktu tanggalWaktu = new TanggalWaktu();
        /// <summary>
        /// Passed by value into ambilPoin and ambilPoinTimmer. Those methods assign the
        /// deserialized reply to their own parameter, so this field keeps the instance created
        /// here.
        /// </summary>
        private UserData data1 = new UserData();
        private string username = "";
        /// <summary>
        /// A fixed id, so each call to ButtonOnClick replaces the earlier notification instead of
        /// adding another one.
        /// </summary>
        private static readonly int ButtonClickNotificationId = 1000;
        /// <summary>
        /// Filled only when ambilLebarLayout is called.
        /// </summary>
        Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();
        /// <summary>
        /// The application context is used for preferences, the service intent and one toast.
        /// Dialogs and activity starts use this activity instead, because a dialog needs an
        /// activity window.
        /// </summary>
        private Context mContext = Android.App.Application.Context;
       
		protected override void OnCreate (Bundle savedInstanceState)
		{
            //Inisialisasi Layout
			base.OnCreate(savedInstanceState);
            AppPreferences ap = new AppPreferences(mContext);
            string Pesan = "";
            SetContentView(Resource.Layout.layoutDrawer);
			// Both titles start as the activity label from the attribute above; SelectItem then
			// replaces _title.
			_title = _drawerTitle = Title;
			_planetTitles = Resources.GetStringArray(Resource.Array.planets_array);
			_planetIcon = Resources.GetStringArray(Resource.Array.image_array);			

			_drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			_drawerList = FindViewById<ListView>(Resource.Id.left_drawer);

			// Set the drop shadow
			_drawer.SetDrawerShadow(Resource.Drawable.drawer_shadow, (int) GravityFlags.Start);


			// Set the list's click listener
			mItems = new List <pilihanMenu>();
			// Pairs each icon with the title at the same index, e.g. icon 0 with title 0.
			for(int i=0;i<_planetIcon.Length;i++) {
				pilihanMenu menu = new pilihanMenu(){
					judul=_planetTitles[i],
                    imageSource=_planetIcon[i]
                };
				mItems.Add(menu);
			}
			var adapterC =new ListAdapter(this,mItems);

			_drawerList.Adapter = adapterC;
			// The clicked row's position maps directly to the title index and to the fragment
			// argument in SelectItem.
			_drawerList.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs args) {

				SelectItem(args.Position);
			};

			// Both calls are needed so the drawer toggle's icon appears and the home tap reaches
			// OnOptionsItemSelected.
			ActionBar.SetDisplayHomeAsUpEnabled(true);
			ActionBar.SetHomeButtonEnabled(true);

			// The two string resources are the accessibility descriptions for the open and closed
			// states.
			_drawerToggle = new MyActionBarDrawerToggle (
				this,												//Host Activity
				_drawer, 											//DrawerLayout object
				Resource.Drawable.ic_drawer,							//nav drawer icon 
				Resource.String.navigation_drawer_open,				//Open drawer 
				Resource.String.navigation_drawer_close				//Close Drawer
				);

			// InvalidateOptionsMenu makes Android rebuild the options menu through
			// OnPrepareOptionsMenu whenever the drawer state changes.
			_drawerToggle.DrawerClosed += delegate(object o, ActionBarDrawerEventArgs a) {
				ActionBar.Title = _title;
				InvalidateOptionsMenu();
			};

			_drawerToggle.DrawerOpened += delegate(object o, ActionBarDrawerEventArgs a) {
				ActionBar.Title =_drawerTitle;
				InvalidateOptionsMenu();
			};
			// Registering the toggle as a listener is what raises the DrawerOpened and
			// DrawerClosed events handled above.
			_drawer.AddDrawerListener(_drawerToggle);

			// Only on a fresh start. On recreation the FragmentManager restores the previous
			// fragment, and selecting position 0 again would replace it.
			if(savedInstanceState == null) {
				SelectItem(0);
			}

            //Pesan dari intent
            Pesan = "";
            // GetStringExtra returns null when the extra is absent, and the next check handles
            // that.
            Pesan = Intent.GetStringExtra("pergiKe");
            // The Contains check ensures Split yields at least two parts, so index 1 exists. For
            // example, "produk|42" becomes target "produk" and id "42". Extras without a '|' are
            // ignored entirely.
            if (Pesan != "" && Pesan !=null && Pesan.Contains("|")){
                // Closes any HUD still showing from the screen that started this one.
                AndroidHUD.AndHUD.Shared.Dismiss(this);
                string[] Pesan_Produk = Pesan.Split(new char[] {'|' });
                Pesan = Pesan_Produk[0];
                string id_produk = Pesan_Produk[1];

                // These targets go to GameTimV2 with only the target name. The product id part is
                // not forwarded.
                if (Pesan == "tim" || Pesan == "saldoku" || Pesan == "beli" || Pesan == "payday" || Pesan == "saldoku" || Pesan == "hompimpa"){
                    Intent Main = new Intent(this, typeof(GameTimV2));
                    Main.PutExtra("pergiKe", Pesan);
                    StartActivity(Main);
                } else if (Pesan == "snhokki") {
                    // A drawer position that must lie inside _planetTitles, or SelectItem's index
                    // into it throws.
                    SelectItem(2);
                } else if (Pesan == "redeem" || Pesan == "menang") {
                    // Both "redeem" and "menang" open drawer position 6, which again requires that
                    // many title entries.
                    SelectItem(6);
                } else if (Pesan == "bidbalang") {
                    Intent Main = new Intent(this, typeof(BidBalang));
                    Main.PutExtra("pergiKe", Pesan);
                    StartActivity(Main);
                } else if (Pesan == "produk") {
                    // Runs asynchronously; the product screen opens only after the lookup
                    // completes.
                    ambilproduk(id_produk);
                }
                else if (Pesan == "artikel")
                {
                    // The "artikel", "event" and "news" targets each open a fixed web page with an
                    // ACTION_VIEW intent, leaving it to whatever app handles the link.
                    var uri = Android.Net.Uri.Parse("https://blog.tokosepatu.example/article2");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                }
                else if (Pesan == "event")
                {
                    var uri = Android.Net.Uri.Parse("https://blog.tokosepatu.example/event");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                }
                else if (Pesan == "news")
                {
                    var uri = Android.Net.Uri.Parse("https://blog.tokosepatu.example/news");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                }
            }
        }
        /// <summary>
        /// Awaits the product lookup, stores the result in the static SharedDataNotif so the next
        /// activity can read it, and then opens it with index 0.
        /// </summary>
        async void ambilproduk(string id_produk)
        {
            SharedDataNotif.CrewManifestNotif = await CrewManifest.AmbilSepatu_by_idProduk(id_produk);
            Intent Main = new Intent(this, typeof(CrewMemberProfileActivityIdProduk));
            Main.PutExtra("index", 0);
            this.StartActivity(Main);
        }
		/// <summary>
		/// Starts SimpleService every time this activity is destroyed. It uses the application
		/// context because this activity is being torn down.
		/// </summary>
		protected override void OnDestroy ()    { 
            base.OnDestroy();
            StartService(new Intent(mContext, typeof(SimpleService)));
        }

		
        /// <summary>
        /// Fungsi Untuk Memilih Pilihan Pada Navigation Bar
        /// </summary>
        /// <param name="position">Menyimpan Posisi Pilihan Menu</param>
		public void SelectItem(int position)
		{
			// A new fragment each time; its only input is the position, passed through the
			// arguments bundle.
			var fragment = new PlanetFragment();
			var bundle = new Bundle();
			bundle.PutInt(PlanetFragment.ArgPlanetNumber, position);
			fragment.Arguments = bundle;

			// Replace removes whatever fragment occupied content_frame. Without an AddToBackStack
			// call, Back does not return to the previous entry.
			FragmentManager.BeginTransaction()
				.Replace(Resource.Id.content_frame, fragment)
				.Commit();

			// Keeps the list's highlighted row in step with the shown fragment, including when
			// SelectItem is called from code rather than a tap.
			_drawerList.SetItemChecked(position, true);
			// Updates the stored title and the visible one together so the DrawerClosed handler
			// later restores the same text.
			ActionBar.Title = _title = _planetTitles[position];
			_drawer.CloseDrawer(_drawerList);	
		}

		/// <summary>
		/// Runs after any saved state has been restored, so SyncState can set the toggle icon to
		/// match whether the drawer is actually open.
		/// </summary>
		protected override void OnPostCreate (Bundle savedInstanceState)
		{
			base.OnPostCreate (savedInstanceState);
			_drawerToggle.SyncState ();
		}

		public override void OnConfigurationChanged (Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);
			// Lets the toggle recompute its icon for the new configuration.
			_drawerToggle.OnConfigurationChanged (newConfig);
		
		}

		/// <summary>
		/// Adds the main menu items, which include the cart and help actions handled below.
		/// </summary>
		public override bool OnCreateOptionsMenu (Android.Views.IMenu menu)
		{
            //Buat ActionBar Navigation Bar
			MenuInflater.Inflate (Resource.Menu.main, menu);
			return base.OnCreateOptionsMenu (menu);
		}

		public override bool OnPrepareOptionsMenu (IMenu menu)
		{
			return base.OnPrepareOptionsMenu (menu);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{

			// The toggle consumes the home icon tap to open or close the drawer. Other items fall
			// through to the id checks.
			if(_drawerToggle.OnOptionsItemSelected (item)) {
				return true;
			}
            int id = item.ItemId;
            // ClearTop brings an existing cart activity to the front and removes the activities
            // above it, instead of stacking a second copy.
            if (id == Resource.Id.action_keranjang)
			{
				Intent Main = new Intent(this, typeof(PilihKeranjang));
                Main.AddFlags(ActivityFlags.ClearTop);
				StartActivity (Main);
				return true;
            }
            else if (id == Resource.Id.action_Bantuan)
            {
                // A help popup sized to its content that closes on Back or on a tap outside.
                Dialog myDialog = new Dialog(this);
                myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
                myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                var popup = LayoutInflater.Inflate(Resource.Layout.CustomPopupBantuan, null);
                myDialog.SetCancelable(true);
                myDialog.SetCanceledOnTouchOutside(true);
                myDialog.SetContentView(popup);
                myDialog.Show();
                return true;
            }
			return base.OnOptionsItemSelected (item);
		}
		//Metode Logout
        public void kickLogout()
        {
            // Logs out with no confirmation. logoutAPI is async void and is not awaited, so the
            // toast and the move to MainActivity happen at once while the request is still
            // running.
            var prefs = new AppPreferences(mContext);
            username = prefs.getNamaUser();
            logoutAPI(prefs);
            Toast.MakeText(this, "Anda telah logout", ToastLength.Long).Show();
            StartActivity(typeof(MainActivity));
            this.Finish();
        }
        public void logout()
        {
            var prefs = new AppPreferences(mContext);
            username = prefs.getNamaUser();

            // A confirmation dialog. The actual logout happens only in the confirm button's
            // handler.
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View popup = LayoutInflater.Inflate(Resource.Layout.CustomPopupLogout, null);
            myDialog.SetContentView(popup);
            myDialog.Show();
            Button yakin = popup.FindViewById<Button>(Resource.Id.btnLogoutYakin);
            Button tidak = popup.FindViewById<Button>(Resource.Id.btnLogoutTidak);

            // The try only sees exceptions thrown before logoutAPI reaches its first await.
            // Request failures are handled inside logoutAPI itself.
            yakin.Click += (b, c) =>
            {
                try
                {
                    logoutAPI(prefs);
                    Toast.MakeText(this, "Anda telah logout", ToastLength.Long).Show();
                    StartActivity(typeof(MainActivity));
                    this.Finish();
                }
                catch
                {
                    internetDropDialog();
                }
            };
            tidak.Click += (b, c) =>
            {
                myDialog.Dismiss();
            };
        }
        //Metode untuk memeriksa koneksi internet
        public bool isOnline()
        {       
            // Reads the current default network. A null value means no network at all, so the
            // check returns false before IsConnected is read.
            var activeConnection = ((ConnectivityManager)GetSystemService(ConnectivityService)).ActiveNetworkInfo;
            return (activeConnection != null) && activeConnection.IsConnected;
        }
        public void internetDropDialog()
        {
            // Cannot be dismissed by Back or by an outside tap. The only way out is the exit
            // button, which ends the process.
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.CustomKoneksiPutus, null);
            myDialog.SetCancelable(false);
            myDialog.SetCanceledOnTouchOutside(false);
            myDialog.SetContentView(view);
            myDialog.Show();
            Button Keluar = view.FindViewById<Button>(Resource.Id.btn_exit);
            Keluar.Click += (b, c) =>
            {
                // Ends the whole app process with status 0, not just this activity.
                Java.Lang.JavaSystem.Exit(0);
            };
        }
        //Metode untuk pindah ke kelas reconnect
        public void internetRecon(string namaActivity)
        {
            // Sends the caller's name so the reconnect screen knows which activity to reopen. This
            // activity is finished so that it is not left underneath.
            Intent Main = new Intent(this, typeof(InternetReconnect));
            Main.PutExtra("activity", namaActivity);
            this.StartActivity(Main);
            this.Finish();
        }
        //Metode untuk memunculkan dialog ketika tombol back ditekan 
        public override void OnBackPressed()
        {
            // Replaces the default Back behaviour, because base.OnBackPressed is never called. The
            // activity finishes only through the confirm button.
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View popup = LayoutInflater.Inflate(Resource.Layout.CustomPopupOpsi, null);
            myDialog.SetCancelable(true);
            myDialog.SetCanceledOnTouchOutside(true);
            myDialog.SetContentView(popup);
            myDialog.Show();
            // This reuses the button ids from the bid confirmation layouts, so CustomPopupOpsi
            // must define the same ids.
            Button Keluar = popup.FindViewById<Button>(Resource.Id.btnSetujuBid);
            Button Kembali = popup.FindViewById<Button>(Resource.Id.btnBatalBid);
            Keluar.Click += (b, c) =>
            {
                this.Finish();
            };

            Kembali.Click += (b, c) =>
            {
                myDialog.Dismiss();
            };
        }
       //Metode untuk mENGAMBIL TANGGAL
        private async void ambilTanggal(AppPreferences ap)
        {
            // Fetches the server's current date and time. On a network or parse failure it moves
            // to the reconnect screen without saving anything.
            string url = "https://www.tokosepatu.example/lanrono_2/api.php/ambil_waktu/";
            try
            {
                tanggalWaktu = JsonConvert.DeserializeObject<TanggalWaktu>(await FetchUserAsync(url));
            }
            catch
            {
                internetRecon("MenuUtama");
                return;
            }
            // A reply without a year is skipped silently. Otherwise every part is parsed with
            // int.Parse, so any non-numeric field would throw inside this async void method.
            if (tanggalWaktu.year == null) return;
            DateTime dt = new DateTime(int.Parse(tanggalWaktu.year), int.Parse(tanggalWaktu.month), int.Parse(tanggalWaktu.day), int.Parse(tanggalWaktu.hour), int.Parse(tanggalWaktu.minute), int.Parse(tanggalWaktu.second));
            // Stores the server timestamp as the bid time with three zero arguments.
            ap.saveWaktuBid(dt, 0, 0, 0);
        }
		/// <summary>
        /// Metode untuk Mengecek POIN yg dimiliki member saat ingin membeli BIDBALANG tiket
        /// </summary>
        private async void ambilPoin(AppPreferences ap, UserData data1, Dialog dialog, string game, int paketBid)
        {
            // The HUD stays up until the balance reply arrives. On failure the reconnect screen
            // replaces this activity instead.
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
            string url = "https://www.tokosepatu.example/lanrono_2/api.php/cek_poin/poin_mbr/" + ap.getNamaUser();
            try
            {
                // Assigns only the local parameter; the data1 field is not updated.
                data1 = JsonConvert.DeserializeObject<UserData>(await FetchUserAsync(url));
            }
            catch {
                internetRecon("MenuUtama");
                return;
            }
            AndHUD.Shared.Dismiss (this);
            // A reply without gold ends the flow with no message, and the confirmation dialog
            // stays open.
            if (data1.gold == null) return;

            int poin = int.Parse(data1.gold);
            bool cukup = false;
            // The starting price applies only when neither the game nor the package matches a case
            // below. cukup then stays false and the flow goes to the "not enough" branch.
            int hargabid=1000000;
            if (game == "bid")
            {
                // Package prices are 50, 100 and 150. With gold "120" and package 2: 120 - 100 =
                // 20, which is at least 0, so cukup becomes true.
                if (paketBid == 1)
                {
                    hargabid = 50;
                    if (poin - hargabid >= 0)
                    {
                        cukup = true;
                    }
                    else
                    { cukup = false; }
                }
                else if (paketBid == 2)
                {
                    hargabid = 100;
                    if (poin - hargabid >= 0)
                    {
                        cukup = true;
                    }
                    else
                    { cukup = false; }
                }
                else if (paketBid == 3)
                {
                    hargabid = 150;
                    if (poin - hargabid >= 0)
                    {
                        cukup = true;
                    }
                    else
                    { cukup = false; }
                }
            }else if (game == "bid2")
            {
                hargabid = 100;
                if (poin - hargabid >= 0)
                {
                    cukup = true;
                }
                else
                { cukup = false; }
            }
            if (cukup)
            {
                int idm = 0;
                int poinlebih = 0;
                idm = int.Parse(data1.gold);
                poinlebih = idm - hargabid;
                // The URL carries the current balance, the remaining balance, the game and the
                // package. For gold 120 and package 2 that is 120/20/bid/2.
                url = "https://www.tokosepatu.example/lanrono_2/api.php/goldlebih/poin_mbr/" + ap.getNamaUser() + "/" + idm + "/" + poinlebih + "/" + game + "/"+paketBid+"/ini_mobile";
                set_poin_bid(ap, data1, dialog, url);
            }
            else
            {
                // For "bid", a short balance simply closes the dialog and shows an error for three
                // seconds.
                if (game == "bid")
                {
                    dialog.Dismiss();
                    AndHUD.Shared.ShowErrorWithStatus(this, "Pembelian Gagal, Poin Anda Tidak Mencukupi silahkan pilih paket sesuai dengan jumlah gold yang anda miliki.", MaskType.Black, TimeSpan.FromSeconds(3));
                }
                else if (game == "bid2")
                {
                    // For "bid2", a short balance gets two more server checks. Both must return
                    // status "1" before the charge request is sent.
                    url = "https://www.tokosepatu.example/lanrono_2/api.php/status_share_event/status_bayar/" + ap.getNamaUser();
                    AmbilKeterangan dataInfo;
                    try
                    {
                        dataInfo = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                    }
                    catch
                    {
                        internetRecon("MenuUtama");
                        return;
                    }
                    // Any status other than "1" shows the server's keterangan text as the error.
                    if (dataInfo.status == "1")
                    {
                        url = "https://www.tokosepatu.example/lanrono_2/api.php/banyak_input_sn/dtl_memregall/" + ap.getNamaUser();
                        AmbilKeterangan dataInfo2;
                        try
                        {
                            dataInfo2 = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                        }
                        catch
                        {
                            internetRecon("MenuUtama");
                            return;
                        }
                        if (dataInfo2.status == "1")
                        {
                            int idm = 0;
                            int poinlebih = 0;
                            // The same charge URL as the sufficient-balance path. Here the
                            // remaining value can be negative, e.g. gold 30 gives 30 - 100 = -70.
                            idm = int.Parse(data1.gold);
                            poinlebih = idm - hargabid;
                            url = "https://www.tokosepatu.example/lanrono_2/api.php/goldlebih/poin_mbr/" + ap.getNamaUser() + "/" + idm + "/" + poinlebih + "/" + game + "/" + paketBid + "/ini_mobile";
                            set_poin_bid(ap, data1, dialog, url);
                        }
                        else {
                            dialog.Dismiss();
                            AndHUD.Shared.ShowErrorWithStatus(this, dataInfo2.keterangan, MaskType.Black, TimeSpan.FromSeconds(3));
                        }
                    }
                    else {
                        dialog.Dismiss();
                        AndHUD.Shared.ShowErrorWithStatus(this, dataInfo.keterangan, MaskType.Black, TimeSpan.FromSeconds(3));
                    }
                    
                }
            }
        }
        //Metode pembayaran BIDBALANG
        private async void set_poin_bid(AppPreferences ap, UserData data1, Dialog dialog, string url)
        {
            // Ignores the reply body, so any request that completes without an exception counts as
            // a successful purchase and closes the dialog.
            try
            {
                await FetchUserAsync(url);
                dialog.Dismiss();
                AndHUD.Shared.ShowSuccessWithStatus(this, "Pembelian Berhasil, Anda Diperbolehkan Mengikuti BidBalang", MaskType.Clear, TimeSpan.FromSeconds(3));
            }
            catch
            {
                internetRecon("MenuUtama");
            }
        }
        //Metode untuk membayat gamebid pada fragment GameTim
        public void bayarBidbalang2()
        {
            // The confirm dialog can close only through its own buttons, because Back and outside
            // taps are disabled.
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.CustomKonfirmasiBid2, null);
            myDialog.SetCancelable(false);
            myDialog.SetCanceledOnTouchOutside(false);
            myDialog.SetContentView(view);
            myDialog.Show();
            CheckBox cbxSedia = view.FindViewById<CheckBox>(Resource.Id.cbxSetuju);

            Button btnSetuju = view.FindViewById<Button>(Resource.Id.btnSetujuBid);
            Button Batal = view.FindViewById<Button>(Resource.Id.btnBatalBid);

            // The confirm button follows the checkbox. It stays in whatever state the layout sets
            // until the box is first toggled.
            cbxSedia.CheckedChange += (b, c) =>
            {
                if (cbxSedia.Checked)
                {
                    btnSetuju.Enabled = true;
                }
                else if (!cbxSedia.Checked)
                {
                    btnSetuju.Enabled = false;
                }
            };
            btnSetuju.Click += (b, c) =>
            {
                //Dapatkan pilihan paket
                int pil2 = 0;
                AppPreferences ap = new AppPreferences(mContext);
                username = ap.getNamaUser();
                try
                {
                    // Both calls are async void and not awaited. They run concurrently, and this
                    // catch only sees exceptions raised before their first await.
                    ambilTanggal(ap);
                    ambilPoin(ap, data1, myDialog, "bid2", pil2);
                }
                catch
                {
                    internetDropDialog();
                }
            };
            Batal.Click += (b, c) =>
            {
                myDialog.Dismiss();
            };
        }
       //Metode untuk membayat gamebid pada fragment BidBalang
        public void bayarBidbalang()
        {
            // The same dialog pattern as bayarBidbalang2, with a radio group added for choosing
            // the package.
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.CustomKonfirmasiBid, null);
            myDialog.SetCancelable(false);
            myDialog.SetCanceledOnTouchOutside(false);
            myDialog.SetContentView(view);
            myDialog.Show();
            RadioGroup rdoGroupPaket = view.FindViewById<RadioGroup>(Resource.Id.rdoGroupPaketBid);
            CheckBox cbxSedia = view.FindViewById<CheckBox>(Resource.Id.cbxBarangSediaNew);

            Button btnSetuju = view.FindViewById<Button>(Resource.Id.btnSetujuBid);
            Button Batal = view.FindViewById<Button>(Resource.Id.btnBatalBid);
            cbxSedia.CheckedChange += (b, c) =>
            {
                if (cbxSedia.Checked)
                {
                    btnSetuju.Enabled = true;
                }
                else if (!cbxSedia.Checked)
                {
                    btnSetuju.Enabled = false;
                }
            };
            btnSetuju.Click += (b, c) =>
            {
                // With no radio option checked, CheckedRadioButtonId is -1 and FindViewById
                // returns null. A selection is therefore expected before Text is read below.
                RadioButton selectedOption = view.FindViewById<RadioButton>(rdoGroupPaket.CheckedRadioButtonId);
                //Dapatkan pilihan paket
                if (cbxSedia.Checked)
                {
                    // Defaults to package 1 when the label text contains none of the three package
                    // names.
                    int pil2 = 1;
                    if (selectedOption.Text.Contains("Paket 1"))
                    {
                        pil2 = 1;
                    }else if (selectedOption.Text.Contains("Paket 2"))
                    {
                        pil2 = 2;
                    }
                    else if (selectedOption.Text.Contains("Paket 3"))
                    {
                        pil2 = 3;
                    }
                    AppPreferences ap = new AppPreferences(mContext);
                    username = ap.getNamaUser();
                    try
                    {
                        ambilTanggal(ap);
                        ambilPoin(ap, data1, myDialog, "bid", pil2);
                    }
                    catch
                    {
                        internetDropDialog();
                    }
                }
                else
                {
                    Toast.MakeText(mContext, "Silahkan tekan checklist di atas terlebih dahulu", ToastLength.Long).Show();
                }
            };
            Batal.Click += (b, c) =>
            {
                myDialog.Dismiss();
            };
        }
        //Metode untuk logout langsung dari API Logout
        private async void logoutAPI(AppPreferences ap)
        {
            // Local preferences are deleted before the request is sent, so the local session is
            // cleared even if the server call fails.
            AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
            string url = "https://www.tokosepatu.example/lanrono_2/api.php/logout/login_telrizo_mobile/" + ap.getNamaUser();
            ap.deleteData();
            try
            {
                await FetchUserAsync(url);
            }
            catch
            {
                // On failure the HUD is left showing and control moves to the reconnect screen.
                internetRecon("MenuUtama");
                return;
            }
            AndHUD.Shared.Dismiss(this);
        }
        /// <summary>
        /// Sends a GET request and returns the whole response body as a string. Every exception is
        /// rethrown, so each caller's catch decides how a failure is handled.
        /// </summary>
        private async Task<string> FetchUserAsync(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";
                // Disposing the response closes its stream, so both usings release the connection
                // once the body has been read.
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (System.IO.StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        string pesanBalikan = sr.ReadToEnd();
                        // Wraps the string that has already been read in a completed task and
                        // returns it.
                        return await(Task.Run(() => pesanBalikan));
                    }
                };
            }
            catch
            {
                throw;
            }

        }
        //Metode untuk Membayar Timer di fragment GameTim
        public void bayarTimmer()
        {
            // A fixed-price purchase dialog with no package choice. Confirming starts
            // ambilPoinTimmer with the game name "tim".
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.CustomKonfirmasiTimer, null);
            myDialog.SetCancelable(false);
            myDialog.SetCanceledOnTouchOutside(false);
            myDialog.SetContentView(view);
            myDialog.Show();
            Button btnSetuju = view.FindViewById<Button>(Resource.Id.btnSetujuBid);
            Button Batal = view.FindViewById<Button>(Resource.Id.btnBatalBid);
            btnSetuju.Click += (b, c) =>
            {
                // A new preferences object is created on every tap.
                ambilPoinTimmer(new AppPreferences(mContext), data1, myDialog, "tim");
            };
            Batal.Click += (b, c) =>
            {
                myDialog.Dismiss();
            };
        }
       //Metode Timer untuk fragment GameTim
        private async void ambilPoinTimmer(AppPreferences ap, UserData data1, Dialog dialog, string game)
        {
            // Fetches the balance the same way as ambilPoin but has a fixed price of 10. For
            // example, gold "25" leaves 15.
            string url = "https://www.tokosepatu.example/lanrono_2/api.php/cek_poin/poin_mbr/" + ap.getNamaUser();
            try
            {
                data1 = JsonConvert.DeserializeObject<UserData>(await FetchUserAsync(url));
            }
            catch {
                internetRecon("MenuUtama");
            }
            if (data1.gold == null) return;
            int poin = int.Parse(data1.gold);
            bool cukup = false;
            if (poin - 10 >= 0)
            {
                cukup = true;
            }
            else
            { cukup = false; }
            if (cukup)
            {
                int idm = 0;
                int poinlebih = 0;
                idm = int.Parse(data1.gold);
                poinlebih = idm - 10;
                url = "https://www.tokosepatu.example/lanrono_2/api.php/goldlebih/poin_mbr/" + ap.getNamaUser() + "/" + idm + "/" + poinlebih + "/" + game + "/0/ini_mobile/";
                // The saveSoalTim marker is saved before the server reset calls, so it stays even
                // if they fail.
                ap.saveSoalTim("soalTim");

                //Reset cek pada timer
                string url2 = "https://www.tokosepatu.example/lanrono_2/api.php/buat_tim_cek_hari/tim_cek_hari/" + ap.getNamaUser();
                // Two server calls run in order: the first resets the daily check, and the second
                // passes the stored timer name. The charge request is sent only after both
                // succeed.
                try
                {
                    await FetchUserAsync(url2);
                }
                catch {
                    internetRecon("MenuUtama");
                    return;
                }

                url2 = "https://www.tokosepatu.example/lanrono_2/api.php/tim_cek_ganti_hari/tim_cek_hari/" + ap.getNamaUser() + "/" + ap.getNamaTimer() + "/ini_mobile/";
                try
                {
                    await FetchUserAsync(url2);
                }
                catch {
                    internetRecon("MenuUtama");
                    return;
                }

                // Not awaited. The method returns and set_poin_tim reports success or failure by
                // itself.
                set_poin_tim(ap, data1, dialog, url);
            }
            else
            {
                // Dismisses the HUD and the dialog before the toast so the message is not hidden
                // behind them.
                AndHUD.Shared.Dismiss(this);
                dialog.Dismiss();
                Toast.MakeText(this, "Pembelian Gagal, Poin Anda Tidak Mencukupi", ToastLength.Long).Show();
            }
        }
        private async void set_poin_tim(AppPreferences ap, UserData data1, Dialog dialog, string url)
        {
            try
            {
                // As in set_poin_bid, any completed request counts as success whatever the body
                // says.
                await FetchUserAsync(url);
                AndHUD.Shared.Dismiss(this);
                dialog.Dismiss();
                AndHUD.Shared.ShowSuccessWithStatus(this, "Pembelian Berhasil, Anda Diperbolehkan Mengikuti T.I.M", MaskType.Clear, TimeSpan.FromSeconds(3));
            }
            catch
            {
                internetRecon("MenuUtama");
            }		
        }
        public void bukaApp()
        {
            try
            {
                // Tries to open the installed scanner app. If launching throws, the catch opens
                // its store listing through a market URI.
                Intent intent = this.PackageManager.GetLaunchIntentForPackage("com.IxvoVia.IxvoViaScan");
                this.StartActivity(intent);

            }
            catch
            {
                var uri = Android.Net.Uri.Parse("market://details?id=com.IxvoVia.IxvoViaScan");
                var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                this.StartActivity(intent);

            }
        }
        public void cobaBukaApp()
        {
            try
            {
                // The same launch attempt as bukaApp, but the store fallback points to a different
                // package id than the one tried first.
                Intent intent = this.PackageManager.GetLaunchIntentForPackage("com.IxvoVia.IxvoViaScan");
                this.StartActivity(intent);

            }
            catch
            {
                var uri = Android.Net.Uri.Parse("market://details?id=com.ELLAREX.ScannerVR");
                var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                this.StartActivity(intent);

            }
        }
		public void ButtonOnClick()
		{
            // This preferences object is not used by the notification built below.
            AppPreferences ap = new AppPreferences(mContext);
            Intent exAct = new Intent(this, typeof(MainActivity));
            // Tapping the notification opens MainActivity with the same "target|id" extra format
            // that OnCreate parses, here pointing to BidBalang.
            exAct.PutExtra("pergiKe", "bidbalang|0");

            Android.Support.V4.App.TaskStackBuilder stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(this);
            // Builds the back stack from MainActivity's declared parent, so Back from the opened
            // screen follows that hierarchy.
            stackBuilder.AddParentStack(Java.Lang.Class.FromType(typeof(MainActivity)));
            stackBuilder.AddNextIntent(exAct);
            // Request code 0 with UpdateCurrent makes repeated calls update the extras of the same
            // pending intent instead of creating a new one.
            PendingIntent resultPage = stackBuilder.GetPendingIntent(0, (int)PendingIntentFlags.UpdateCurrent);

            // SetSmallIcon is called twice, and the later ic_launcher2 value is the one used.
            Notification notification = new Notification.Builder(this).SetContentIntent(resultPage)
            .SetAutoCancel(true)
            .SetContentTitle("BidBalang Telah Dibuka")
            .SetNumber(1)
            .SetSmallIcon(Resource.Drawable.num2)
            .SetContentText("BidBalang telah dibuka, tekan notifikasi untuk menuju ke menu BidBalang")
            .SetSmallIcon(Resource.Drawable.ic_launcher2)
            .SetDefaults(NotificationDefaults.All)
            .Build();

            NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.Notify(ButtonClickNotificationId, notification);
		}
        /// <summary>
        /// Fetches the latest transaction notice. Status "0" shows only a toast, while status "1"
        /// shows a non-cancellable dialog with the notice text.
        /// </summary>
        public async void bukaNotifTransaksi()
        {
            Dialog myDialog = new Dialog(this);
            myDialog.Window.RequestFeature(WindowFeatures.NoTitle);
            myDialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            View view = LayoutInflater.Inflate(Resource.Layout.CustomCekNotifTransaksi, null);
            myDialog.SetCancelable(false);
            myDialog.SetCanceledOnTouchOutside(false);
            myDialog.SetContentView(view);
            AppPreferences ap = new AppPreferences(mContext);
            username = ap.getNamaUser();
            TextView txtNotifTransaksi = view.FindViewById<TextView>(Resource.Id.txtNotifTransaksi);
            Button btnTutup = view.FindViewById<Button>(Resource.Id.btnTutup);
            Button btnBuka = view.FindViewById<Button>(Resource.Id.btnBuka);

            // Starts as an empty object so that after a caught connection failure the status
            // checks below read default fields instead of a null reference.
            AmbilKeterangan dataInfo = new AmbilKeterangan();
            string url = "https://www.tokosepatu.example/lanrono_2/api.php/ambil_notif_transaksi/tb_notif_transaksi/" + ap.getNamaUser();
            try
            {
                dataInfo = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
            }
            catch
            {
                Toast.MakeText(this, "Terjadi kesalahan koneksi, silahkan dicoba lagi", ToastLength.Long).Show();
            }
            if (dataInfo.status == "0")
            {
                Toast.MakeText(this, dataInfo.keterangan + "", ToastLength.Long).Show();
            }
            else if (dataInfo.status == "1")
            {
                myDialog.Show();
                txtNotifTransaksi.Text = dataInfo.keterangan + "";
            }
            // Marks the notice as read on the server. The dialog closes only when that call
            // returns status "1"; otherwise it stays open with a toast.
            btnTutup.Click += async (b, c) =>
            {
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                AmbilKeterangan dataKet = new AmbilKeterangan();
                url = "https://www.tokosepatu.example/lanrono_2/api.php/baca_notif_transaksi/tb_notif_transaksi/" + ap.getNamaUser();
                try
                {
                    dataKet = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                }
                catch
                {
                    Toast.MakeText(this, "Terjadi kesalahan koneksi, silahkan dicoba lagi", ToastLength.Long).Show();
                }
                if (dataKet.status == "0")
                {
                    Toast.MakeText(this, dataKet.keterangan + "", ToastLength.Long).Show();
                }
                else if (dataKet.status == "1")
                {
                    myDialog.Dismiss();
                }
                // Dismiss with no arguments closes the HUD whatever the outcome of the request.
                AndHUD.Shared.Dismiss();
            };
            // Sends the same mark-read request as the close button and then opens the purchase
            // history with category "1".
            btnBuka.Click += async (b, c) =>
            {
                AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black);
                AmbilKeterangan dataKet = new AmbilKeterangan();
                url = "https://www.tokosepatu.example/lanrono_2/api.php/baca_notif_transaksi/tb_notif_transaksi/" + ap.getNamaUser();
                try
                {
                    dataKet = JsonConvert.DeserializeObject<AmbilKeterangan>(await FetchUserAsync(url));
                }
                catch
                {
                    Toast.MakeText(this, "Terjadi kesalahan koneksi, silahkan dicoba lagi", ToastLength.Long).Show();
                }
                if (dataKet.status == "0")
                {
                    Toast.MakeText(this, dataKet.keterangan + "", ToastLength.Long).Show();
                }
                else if (dataKet.status == "1")
                {
                     myDialog.Dismiss();
                    Intent Main = new Intent(this, typeof(Histori_pembelian_main));
                    Main.PutExtra("kategori", "1");
                    // NewTask starts the history screen as a new task.
                    Main.SetFlags(ActivityFlags.NewTask);
                    this.StartActivity(Main);
                }
                AndHUD.Shared.Dismiss();
            };
        }
        public float ambilLebarLayout()
        {
            // Returns the display density scale factor (for example 2.0 on an xhdpi screen), not a
            // pixel width, and refreshes the shared metrics field along the way.
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            return metrics.Density;    
        }
	}
}
