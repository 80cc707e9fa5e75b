/*
 * Activity with two entry buttons. One opens TimTunggu directly. The other posts an "ambilSoalTim"
 * request carrying the stored user name and a login hash, then reads the first result of the JSON
 * reply. If the member may enter, that result's fields become extras for GameTimPlay; otherwise
 * its note is shown as a toast and TimTutup is opened. A "pergiKe" extra of "hompimpa" opens
 * Hompimpa straight away.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidHUD;
using Newtonsoft.Json;

namespace RalriRa
{
	/// <summary>
	/// Pintu masuk kedua permainan T.I.M: tombol lama (TimTunggu) dan kuis produk (GameTimPlay).
	/// </summary>
	[Activity (Label = "T.I.M")]
	public class GameTimV2 : Activity
	{
		/// <summary>
		/// The application context, not the activity, backs the AppPreferences built in OnCreate.
		/// </summary>
		Context mContext = Android.App.Application.Context;
		KumpulanClass.DefaultClass defaultData = new KumpulanClass.DefaultClass();

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.GameTimV2);
			AppPreferences ap = new AppPreferences (mContext);

			Button btnTim = FindViewById<Button> (Resource.Id.btnTim);
			Button btnTimNew = FindViewById<Button> (Resource.Id.btnTimNew);

			//T.I.M lama: ruang tunggu membaca data login dari preferensi
			btnTim.Click += delegate {
				StartActivity (typeof(TimTunggu));
			};

			//Kuis T.I.M: ambil soal dari server lalu buka GameTimPlay
			btnTimNew.Click += async delegate {
				// The button is disabled for the whole request and re-enabled before any outcome
				// is handled, so repeated taps cannot start overlapping requests.
				btnTimNew.Enabled = false;
				AndHUD.Shared.Show (this, "Menghubungkan ke server...", -1, MaskType.Black);
				IxvoviaClass item = null;
				try {
					// The hash is MD5 of the MD5 of the user name followed by the login code, both
					// computed by GameTimPlay.MD5Hash.
					string hash = GameTimPlay.MD5Hash (GameTimPlay.MD5Hash (ap.getNamaUser ()) + ap.getLoginCode ());
					// Refreshing the IP first means the form below carries the current public
					// address.
					await defaultData.AmbilAlamatIP ();
					var formAmbilSoal = new FormUrlEncodedContent (new[] {
						new KeyValuePair<string, string> ("function", "ambilSoalTim"),
						new KeyValuePair<string, string> ("username", ap.getNamaUser ()),
						new KeyValuePair<string, string> ("hashLogin", hash),
						new KeyValuePair<string, string> ("ipAddress", defaultData.ipAddress),
						new KeyValuePair<string, string> ("browser", defaultData.application)
					});
					var http = new HttpClient ();
					http.DefaultRequestHeaders.Add (defaultData.headerName, defaultData.headerData);
					var httpResponse = await http.PostAsync (defaultData.linkWebsite + defaultData.linkApi, formAmbilSoal);
					// Any exception, from hashing through parsing, leaves item null, which is
					// handled below.
					item = JsonConvert.DeserializeObject<IxvoviaClass> (await httpResponse.Content.ReadAsStringAsync ());
				} catch (Exception) {
				}
				AndHUD.Shared.Dismiss (this);
				btnTimNew.Enabled = true;
				// A failed request, a missing wrapper and an empty result list all end in the same
				// toast.
				if (item == null || item.ixvovia == null || item.ixvovia.hasil == null || item.ixvovia.hasil.Count == 0) {
					Toast.MakeText (this, "Gagal menghubungkan ke server, coba lagi...", ToastLength.Long).Show ();
					return;
				}
				// Only the first entry of hasil is used.
				Hasil soal = item.ixvovia.hasil [0];
				// Entry requires bolehMasuk to be exactly "1". Any other value, including null,
				// leads to TimTutup.
				if (soal.bolehMasuk != "1") {
					//T.I.M sedang ditutup untuk member ini
					Toast.MakeText (this, soal.keterangan, ToastLength.Long).Show ();
					StartActivity (typeof(TimTutup));
					return;
				}
				Intent intent = new Intent (this, typeof(GameTimPlay));
				intent.PutExtra ("id_kategori_soal", soal.id_kategori_soal);
				intent.PutExtra ("pertanyaan", soal.pertanyaan);
				intent.PutExtra ("namaProduk", soal.namaProduk);
				intent.PutExtra ("hargaProduk", soal.hargaProduk);
				// The extra key "linkGambar" differs from the field name link_gambar. GameTimPlay
				// reads the extra key.
				intent.PutExtra ("linkGambar", soal.link_gambar);
				intent.PutExtra ("linkYoutube", soal.link_youtube);
				intent.PutExtra ("timerSecond", soal.timerSecond);
				intent.PutExtra ("saldoTingkat", soal.saldoTingkat);
				intent.PutExtra ("namaA", soal.namaA);
				intent.PutExtra ("namaB", soal.namaB);
				StartActivity (intent);
			};

			//Dari notifikasi/tautan: "hompimpa" langsung ke Hompimpa, yang lain tetap di sini
			if (Intent.GetStringExtra ("pergiKe") == "hompimpa") {
				StartActivity (typeof(Hompimpa));
			}
		}
	}
}

namespace RalriRa.source
{
}
