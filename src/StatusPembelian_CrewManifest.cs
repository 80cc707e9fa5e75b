/*
 * Fetches purchase-status records from a web API and deserialises the JSON array into
 * StatusPembelian_CrewMember lists. The two public methods differ only in the path: the detailed
 * one adds an extra segment between the username and the ordering. Both use FetchUserAsync, which
 * sends a GET request and returns the raw body. On any failure it returns a one-record placeholder
 * array dated today, so callers get a list of one record and no exception.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalriRa
{
	public class StatusPembelian_CrewManifest
	{
		public static async Task<List<StatusPembelian_CrewMember>> GetAllCrewAsync(string username, string urutan)
		{
			// Arguments go into the path as given, without escaping.
			var result = await FetchUserAsync("https://www.ixvovia.example/lanrono_2/api.php/ambil_nota_SP_no_space/tb_pesanbr/" + username + "/" + urutan);
			return JsonConvert.DeserializeObject<List<StatusPembelian_CrewMember>>(result);
		}

		public static async Task<List<StatusPembelian_CrewMember>> GetAllCrewAsyncRinci(string username, string sesuatu, string urutan)
		{
			var result = await FetchUserAsync("https://www.ixvovia.example/lanrono_2/api.php/ambil_nota_SP/tb_pesanbr/" + username + "/" + sesuatu + "/" + urutan);
			return JsonConvert.DeserializeObject<List<StatusPembelian_CrewMember>>(result);
		}

		private static async Task<string> FetchUserAsync(string url)
		{
			try
			{
				var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				request.ContentType = "application/json";
				request.Method = "GET";

				using (System.Net.WebResponse response = await request.GetResponseAsync())
				{
					using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
					{
						return reader.ReadToEnd();
					}
				}
			}
			catch
			{
				DateTime thisDay = DateTime.Today;
				// Json.NET accepts the single quotes here. The date uses yyyy-MM-dd form so that
				// the status adapter's hyphen split still parses it.
				return "[{'no':0,'id_pesan':'0','kodea':'0000','tgl':'" + thisDay.ToString("yyyy-MM-dd") + "','username':'0','namaitem':'Dijon Man','status_spt':'Checking','harga':0,'ongkir':0,'statusPembayaran':'Belum Dibayar','kurir':'IxvoVia','noResi':'','vocer':0,'namaPenerima':'Gagal terhubung ke server','alamatPenerima':'Gagal terhubung ke server','kota':'Gagal terhubung ke server','provinsi':'Gagal terhubung ke server','kodePos':'00000','noHp':'000000','banyakSepatu':0,'jenisPengiriman':'IxvoVia Reguler','bukti':'','urlFoto':'210-u.jpg'}]";//kembalian
			}
		}
	}
}
