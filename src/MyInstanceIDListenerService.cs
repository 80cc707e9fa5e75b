/*
 * Reacts to an instance ID token refresh by starting RegistrationIntentService; no data is put on
 * the intent.
 */
using Android.App;
using Android.Content;
using Android.Gms.Gcm.Iid;

namespace RalriRa
{
	[Service (Exported = false), IntentFilter (new[] { "com.google.android.gms.iid.InstanceID" })]
	class MyInstanceIDListenerService : InstanceIDListenerService
	{
		public override void OnTokenRefresh ()
		{
			var intent = new Intent (this, typeof (RegistrationIntentService));
			StartService (intent);
		}
	}
}
