using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.OS;
using Android.Support.V4.App;





namespace RalriRa
{
	/// <summary>
	/// Not exported, so it only receives GCM messages delivered to this app.
	/// </summary>
	[Service (Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
	public class MyGcmListenerService : GcmListenerService
	{
		// Only the "message" key of the payload is shown. The sender is only logged.
		public override void OnMessageReceived (string from, Bundle data)
		{
			var message = data.GetString ("message");
			Android.Util.Log.Debug ("MyGcmListenerService", "From:    " + from);
			Android.Util.Log.Debug ("MyGcmListenerService", "Message: " + message);
			SendNotification (message);
		}

		// Put the message into a notification and post it.
		// This is just one simple example of what you might choose to do with
		// a GCM message.
		void SendNotification (string message)
		{
			var intent = new Intent (this, typeof(MainActivity));
			// With ClearTop, activities above an existing MainActivity are closed instead of a new
			// copy being stacked.
			intent.AddFlags (ActivityFlags.ClearTop);
			var pendingIntent = PendingIntent.GetActivity (this, 0 /* Request code */, intent,
				PendingIntentFlags.OneShot);

			var notificationBuilder = new Notification.Builder (this)
				.SetSmallIcon (Resource.Drawable.ic_push_notification)
				.SetContentTitle ("IxvoVia Admin")
				.SetContentText (message)
				.SetAutoCancel (true)
				.SetDefaults(NotificationDefaults.All) 
				.SetContentIntent (pendingIntent);

			var notificationManager = (NotificationManager)GetSystemService (Context.NotificationService);

			// Every message uses id 0, so a new notification replaces the previous one rather than
			// adding another.
			notificationManager.Notify(0, notificationBuilder.Build());
		}
	}
}
