/*
 * Cart screen. OnCreate shows a spinner, builds a list whose direction follows the screen
 * orientation, awaits the stored user's cart into the static BagiDataKeranjang.Keranjang_isi_list,
 * then dismisses the spinner and binds an adapter over that list. If a step fails, internetRecon
 * opens InternetReconnect with "MainActivity" and closes this screen. The remaining members update
 * the action bar from the sliding pane's state.
 */
using System;
using Models = RalriRa;
using Android.Support.V4.View;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Net.Http;
using Android.App;
using Android.Gms.Analytics;
using Android.Graphics;
using Java.IO;
using Java.Lang;
using Android.Provider;
using Square.Picasso;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;

namespace RalriRa
{
    [Activity(Label = "Cart", Icon = "@drawable/icon")]
    public class SlidingPaneLayoutActivity : Activity
    {
        Android.Support.V4.Widget.SlidingPaneLayout _slidingLayout;
        ListView _list;
        TextView _content;
        string _title, _drawerTitle;
        RecyclerView _recyclerView;
        RecyclerView.LayoutManager _layoutManager;//Good Practice
        // Adapter & Manager
        KeranjangMemberRecyclerViewAdapter _adapter;
        MyActionBarDrawerToggle _drawerToggle;
        EditText _sesuatu;
        Button _btnCari;
        ProgressDialog _progressDialog;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //Tetapkan Preferensi Aplikasi
            AppPreferences prefs = new AppPreferences(this);
            // Untuk mengoperasikan Sliding Panel Frame Layout
            SetContentView(Resource.Layout.CrewList_frame_layout);

            _sesuatu = FindViewById<EditText>(Resource.Id.etSesuatu);
            _btnCari = FindViewById<Button>(Resource.Id.btnCari);

            _progressDialog = new ProgressDialog(this);
            _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetMessage("Menghubungkan ke server...");
            _progressDialog.Show();


            // Portrait gets a vertical list and landscape a horizontal one.
            _layoutManager = this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait //Good Practice
                   ? new LinearLayoutManager(this, LinearLayoutManager.Vertical, false)
                   : new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);
            try
            {
                // Tetapkan Manager dan Sumber Data
                _recyclerView = FindViewById<RecyclerView>(Resource.Id.crewmembers_recycler_view);
                _recyclerView.SetLayoutManager(_layoutManager);
            }
            catch
            {
                internetRecon("MainActivity");
            }
            ActionBar.SetIcon(Resource.Mipmap.Lanrono);

            // Menunggu hingga mendapatkan semua informasi keranjangnya sebelum menuju ke aktivitas beriot
            try
            {
                // The result is stored in a static field, so other code can reach the same cart
                // list. The spinner stays up until this await finishes.
                BagiDataKeranjang.Keranjang_isi_list = await Models.Keranjang_isi_list.Ambil_Data_Keranjang(prefs.getNamaUser());
            }
            catch
            {
                // The dialog is dismissed before leaving, so its window is not left attached to an
                // activity that is finishing.
                _progressDialog.Dismiss();
                internetRecon("MainActivity");
                return;
            }
            _progressDialog.Dismiss();

            try
            {
                // Tetapkan Item Click pada Adapter
                _adapter = new KeranjangMemberRecyclerViewAdapter(BagiDataKeranjang.Keranjang_isi_list, Resources);
                _adapter.ItemClick += OnItemClick;

                // Tetapkan Model pada Recycler View
                _recyclerView.SetAdapter(_adapter);
            }
            catch
            {
                internetRecon("MainActivity");
            }
        }
        void OnItemClick(object sender, int e)
        {
        }
        /// <summary>
        /// Sends the given name as the "activity" extra, then finishes this activity so Back does
        /// not return to it.
        /// </summary>
        public void internetRecon(string namaActivity)
        {
            var intent = new Android.Content.Intent(this, typeof(InternetReconnect));
            intent.PutExtra("activity", namaActivity);
            StartActivity(intent);
            Finish();
        }
        /// <summary>
        /// When the pane can slide and is closed, it enables the Up/home button and shows _title;
        /// otherwise it disables them and shows _drawerTitle. It then unsubscribes itself, so it
        /// runs once per registration.
        /// </summary>
        void FirstLayoutListener(object sender, EventArgs args)
        {
            //isSlideable lebih baik daripada lebar layar, karena panel dapat dirender di zona yang dapat digeser IRL.
            if (_slidingLayout.IsSlideable && !_slidingLayout.IsOpen)
            {
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                ActionBar.SetHomeButtonEnabled(true);
                ActionBar.Title = _title;
            }
            else
            {
                ActionBar.SetHomeButtonEnabled(false);
                ActionBar.SetDisplayHomeAsUpEnabled(false);
                ActionBar.Title = _drawerTitle;
            }

            _slidingLayout.ViewTreeObserver.GlobalLayout -= FirstLayoutListener;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home opens the pane only while it is closed; in every other case the item goes to
            // the base handler.
            if (item.ItemId == Android.Resource.Id.Home && !_slidingLayout.IsOpen)
            {
                _slidingLayout.SmoothSlideOpen();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
