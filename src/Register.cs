/*
 * Shows the SN being registered in the title and checks the form locally. It then sends username,
 * password and SN as path segments of a GET request and reads a JSON reply. Any failure becomes a
 * reply with cek_daftar "0", which keeps the user on this screen.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidHUD;
using Newtonsoft.Json;

namespace RalriRa
{
	/// <summary>
	/// Sign-up with the SN checked by DaftarInputSN ("dataSN", "dataPoin", "jenisSN"). On success
	/// the new member can add more SNs (DaftarInputSNTelrizo, "username") and then log in.
	/// </summary>
	[Activity(Label = "Daftar")]
	public class Register : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.Register);

			string dataSN = Intent.GetStringExtra("dataSN");
			string dataPoin = Intent.GetStringExtra("dataPoin");
			string jenisSN = Intent.GetStringExtra("jenisSN");
			// Missing extras appear as empty text in the title, since string concatenation treats
			// null as empty.
			Title = "SN " + dataSN + " (" + jenisSN + ", " + dataPoin + " poin)";

			EditText txtUsername = FindViewById<EditText>(Resource.Id.regUsername);
			EditText txtPassword = FindViewById<EditText>(Resource.Id.regPassword);
			EditText txtKonfirmasi = FindViewById<EditText>(Resource.Id.regKonfirmasiPassword);
			Button btnDaftar = FindViewById<Button>(Resource.Id.regButtonDaftar);

			btnDaftar.Click += delegate
			{
				if (txtUsername.Text == "" || txtPassword.Text == "")
				{
					Toast.MakeText(this, "Username dan password harus diisi", ToastLength.Long).Show();
				}
				else if (txtPassword.Text != txtKonfirmasi.Text)
				{
					Toast.MakeText(this, "Konfirmasi password tidak sama", ToastLength.Long).Show();
				}
				else
				{
					daftar(txtUsername.Text, txtPassword.Text, dataSN);
				}
			};
		}

		private async void daftar(string username, string password, string sn)
		{
			AndHUD.Shared.Show(this, "Menghubungkan ke server...", -1, MaskType.Black, null);
			// Each value goes through Uri.EscapeDataString so characters such as / or spaces
			// cannot split the path; a null SN becomes an empty segment.
			string url = "https://www.shoeshop.example/shop_2/api.php/daftar_baru/mbr_telrizo/" + Uri.EscapeDataString(username) + "/" + Uri.EscapeDataString(password) + "/" + Uri.EscapeDataString(sn ?? "") + "/ini_mobile";
			DaftarBaru data = null;
			try
			{
				data = JsonConvert.DeserializeObject<DaftarBaru>(await FetchUserAsync(url));
			}
			catch
			{
			}
			// Covers a body that parses to null or lacks cek_daftar, so data.keterangan below is
			// not read from a null object.
			if (data == null || data.cek_daftar == null)
				data = new DaftarBaru { cek_daftar = "0", keterangan = "Coba kembali" };
			AndHUD.Shared.Dismiss(this);
			Toast.MakeText(this, data.keterangan, ToastLength.Long).Show();
			// Any cek_daftar other than "0" counts as success, whatever text the server sends.
			if (data.cek_daftar != "0")
			{
				var intent = new Intent(this, typeof(DaftarInputSNTelrizo));
				intent.PutExtra("username", username);
				StartActivity(intent);
				Finish();
			}
		}

		private async Task<string> FetchUserAsync(string url)
		{
			try
			{
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.ContentType = "application/json";
				request.Method = "GET";

				using (WebResponse response = await request.GetResponseAsync())
				using (StreamReader sr = new StreamReader(response.GetResponseStream()))
				{
					return sr.ReadToEnd();
				}
			}
			catch
			{
				// The fallback uses single quotes, which Json.NET accepts, so a network failure
				// still deserialises and its message is shown.
				return "{'cek_daftar':'0','keterangan':'Internet Putus'}";
			}
		}
	}
}
