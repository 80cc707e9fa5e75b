/*
 * A started service that, for each start request, sleeps ten minutes on a new thread, then posts
 * one notification that opens MainActivity with a routing extra and stops itself. OnDestroy sets a
 * volatile flag that sleeping threads check on waking, so a thread that outlives the service posts
 * nothing. alarmKu separately schedules a broadcast to AlarmReceiver one second ahead, and MD5Hash
 * is a static helper returning a lowercase hex digest.
 */
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System;
using Org.Json;
using Android.Telephony;
using Android.Content.PM;

using Newtonsoft.Json.Linq;
using AndroidHUD;
using Android.Support.Design.Widget;
using Newtonsoft.Json;
using System.Linq;
using Android.Text;
using Java.Security;
using System.Security.Cryptography;
using Java.Lang;
using Android.Graphics;
using Android.Support.Multidex;
using Android.Support.V4.Content;
using Android.Hardware.Fingerprints;
using Android.Content.Res;
using Android.Locations;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views.InputMethods;
using Android.Support.V4.App;
using Android.Support.V4.View;

using View = Android.Views.View;
using Macaw.UIComponents;
using Android.Gms.Gcm.Iid;
using static Macaw.UIComponents.MWTagView;
using RalriRa.KumpulanClass;
using Android.Database;
using Android.Provider;
using System.Timers;
using Android.Media;
using Android.Net;
using Android.App.Admin;
using Android.Annotation;

using Com.OneSignal;
using Com.OneSignal.Abstractions;
using Syncfusion.SfDataGrid;
using Syncfusion.Data;
using Syncfusion.Linq;

using Timer = System.Threading.Timer;
using Android.Graphics.Drawables;
using System.Net.Http;
using Android.Gms.Analytics;
using Android.Support.V7.App;
using Android.Support.V7.Graphics;
using Square.Picasso;
using Option = Android.Support.V7.View.Menu;
using RalriRa.source;
using Android.Graphics.Drawables.Shapes;
using Android.Webkit;
using RestSharp;

namespace RalriRa
{
	[Service]
	public class TimService : Service
	{
		Context mContext = Android.App.Application.Context;
		RalriRa.KumpulanClass.DefaultClass defaultData = new RalriRa.KumpulanClass.DefaultClass();

		static readonly string TAG = "X:" + typeof(TimService).Name;
		static readonly int TimerWait = 4000;
		int temp;

		Timer _timer;
		// Set in OnDestroy, so a wait thread that wakes after it posts nothing.
		volatile bool dihentikan;

		/// <summary>
		/// Returning null means clients can only start this service, never bind to it.
		/// </summary>
		public override global::Android.OS.IBinder OnBind(Intent intent)
		{
			return null;
		}

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			base.OnStartCommand(intent, flags, startId);

			new System.Threading.Thread(new ThreadStart(() =>
			{
				// 600000 ms is ten minutes; every start request spawns its own thread, and the
				// first to wake stops the service, so later threads post nothing.
				System.Threading.Thread.Sleep(600000);
				if (dihentikan) return;

				Buat_notif("Saldo tabungan menunggu kamu", "Kamu sudah bisa bermain TIM, ayo tunggu apa lagi", "tim", "0");
				// StopSelf ends the service after the first thread fires; threads of later start
				// requests that are still sleeping then find it destroyed.
				StopSelf(); // lalu akan memanggil OnDestroy
			})).Start();

			// Sticky asks the system to recreate the service after killing it, which calls
			// OnStartCommand again and begins a fresh ten-minute wait.
			return StartCommandResult.Sticky;
		}

		void Buat_notif(string judul, string isi, string pergiKe, string id_produk)
		{
			Intent intent = new Intent(this, typeof(MainActivity));

			// Both values travel in one extra joined by '|', so the call below yields "tim|0" and
			// a reader must split on '|' to recover them.
			intent.PutExtra("pergiKe", pergiKe + "|" + id_produk);

			// OneShot lets this pending intent be sent only once.
			PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

			Notification.Builder notif = new Notification.Builder(this)
				.SetContentIntent(pendingIntent)
				.SetContentTitle(judul)
				.SetContentText(isi) // Isi Message
				.SetSmallIcon(Resource.Drawable.icon_lanrono_toples);
			notif.SetDefaults(NotificationDefaults.Vibrate | NotificationDefaults.Sound);
			Notification note = notif.Build();

			NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
			// Id 0 is fixed, so each new notification replaces the previous one instead of
			// stacking.
			notificationManager.Notify(0, note);
		}

		void alarmKu(string judul, string pesan)
		{
			var intent = new Intent(this, typeof(AlarmReceiver)); // merubah atau memanggil AlarmReceiver
			intent.PutExtra("title", judul);
			intent.PutExtra("message", pesan);

			// With request code 0 and UpdateCurrent, a second call reuses the same pending intent
			// with the newest title and message, so setting the alarm again replaces the earlier
			// one.
			PendingIntent pendingIntent = PendingIntent.GetBroadcast(this, 0, intent, PendingIntentFlags.UpdateCurrent);

			// ElapsedRealtime counts from boot, so the alarm fires one second later regardless of
			// wall-clock changes.
			var started = SystemClock.ElapsedRealtime() + 1000;

			// JavaCast is needed because GetSystemService returns a plain Java object.
			var alarmManager = GetSystemService(Context.AlarmService).JavaCast<AlarmManager>();

			alarmManager.Set(AlarmType.ElapsedRealtime, started, pendingIntent);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// Volatile write, so threads still sleeping in OnStartCommand see it when they wake
			// and return early.
			dihentikan = true;
			if (_timer != null)
			{
				_timer.Dispose();
			}
			// Nulling after Dispose keeps a repeated OnDestroy from disposing the same timer
			// twice.
			_timer = null;

			Android.Util.Log.Debug(TAG, "SimpleService destroyed at {0}.", DateTime.UtcNow);
		}

		/// <summary>
		/// Text is encoded as ASCII, so non-ASCII characters become '?' and inputs differing only
		/// in them hash alike.
		/// </summary>
		public static string MD5Hash(string text)
		{
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

			//compute hash from the bytes of text
			md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(text));

			//get hash result after compute it
			byte[] result = md5.Hash;

			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			// Each of the 16 hash bytes becomes two zero-padded lowercase digits, for example 10
			// to "0a" and 255 to "ff", giving 32 characters.
			for (int i = 0; i < result.Length; i++)
			{
				//change it into 2 hexadecimal digits
				//for each byte
				strBuilder.Append(result[i].ToString("x2"));
			}

			return strBuilder.ToString();
		}
	}
}
