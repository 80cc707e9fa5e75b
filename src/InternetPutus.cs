/*
 * Shows the InternetMatiLayout screen with no logic of its own; pressing back just finishes the
 * activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;

namespace RalriRa
{
	[Activity (Label = "InternetPutus")]			
	public class InternetPutus : Activity
	{
		
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.InternetMatiLayout);
		}

		public override void OnBackPressed()
		{
			Finish ();
		}

	}
}
