/*
 * Shows a HUD message, waits three seconds and then checks connectivity once. If a connected
 * network exists, it opens MainActivity and closes itself. Otherwise it shows a dialog that cannot
 * be dismissed, and its only button ends the process.
 */
using Android.App;
using Android.OS;
using AndroidHUD;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;


namespace RalriRa
{
	[Activity (Label = "InternetReconnect")]
	public class InternetReconnect : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			AndHUD.Shared.Show (this, "Koneksi server terputus, menghubungkan ke server...", -1, MaskType.Black, null, null, true, null);
			Load ();
		}

		public async void Load(){
			// A fixed 3000 ms pause before the single check; there is no further retry after it.
			await Task.Delay (3000);
			
			if (isOnline () == true) {
				AndHUD.Shared.Dismiss (this);
				StartActivity (typeof(MainActivity));
				Finish ();
			} else {
				internetDropDialog ();
			}
		}
		public bool isOnline()
		{
			var connectivityManager = (ConnectivityManager)
				GetSystemService(Context.ConnectivityService);

			var activeConnection = connectivityManager.ActiveNetworkInfo;
			// ActiveNetworkInfo is null when no network is active, which counts as offline.
			return (activeConnection != null) && activeConnection.IsConnected;
		}

		public void internetDropDialog(){
			Dialog dialog= new Dialog(this);
			dialog.Window.RequestFeature(WindowFeatures.NoTitle);
			dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			View view = LayoutInflater.Inflate (Resource.Layout.InternetMatiLayout, null);

			// With both cancel paths off, back and outside taps do nothing, so the btn_batal
			// handler is the only way out.
			dialog.SetCancelable(false);
			dialog.SetCanceledOnTouchOutside(false);

			dialog.SetContentView(view);
			dialog.Show();
			Button btnBatal = view.FindViewById<Button> (Resource.Id.btn_batal);
			btnBatal.Click += delegate(object sender, System.EventArgs e) {
			JavaSystem.Exit(0);
			};
		}

	}
}
