/*
 * Fetches a user's order list from the tb_dus endpoints and deserializes it into
 * TransaksiPembelian_CrewMember_dus records. GetAllCrewAsync builds
 * ambil_nota_TP_no_space_dus/tb_dus/{username}/{urutan}, and GetAllCrewAsyncRinci uses
 * ambil_nota_TP_dus with sesuatu between username and urutan. Every segment is inserted as given,
 * without URL encoding, so values must be path-safe. Both methods share FetchUserAsync for the GET
 * request.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Threading.Tasks;

namespace RalriRa
{
    public class TransaksiPembelian_CrewManifest_dus
    {
		public async static Task<List<TransaksiPembelian_CrewMember_dus>> GetAllCrewAsync(string username, string urutan)
		{
			var jsonCrewMembers = await FetchUserAsync("https://www.shoestore.example/lanrono_2/api.php/ambil_nota_TP_no_space_dus/tb_dus/"+username+"/"+urutan);

			return JsonConvert.DeserializeObject<List<TransaksiPembelian_CrewMember_dus>>(jsonCrewMembers);
		}
		
		public async static Task<List<TransaksiPembelian_CrewMember_dus>> GetAllCrewAsyncRinci(string username, string sesuatu, string urutan)
		{
			var jsonCrewMembers = await FetchUserAsync("https://www.shoestore.example/lanrono_2/api.php/ambil_nota_TP_dus/tb_dus/"+username+"/"+sesuatu+"/"+urutan);

			return JsonConvert.DeserializeObject<List<TransaksiPembelian_CrewMember_dus>>(jsonCrewMembers);
		}

		private async static Task<string> FetchUserAsync(string url){
			try{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
				req.ContentType = "application/json";
				req.Method = "GET";
				using (WebResponse response = await req.GetResponseAsync())
				{
					using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					{
						return reader.ReadToEnd();
					}
				}
			}
			catch{
                // On any exception the caller still gets a one-record list: a placeholder dated
                // today with kodea 'Gagal', banyakSepatu 3 and zero amounts, in single-quoted JSON
                // that Json.NET accepts.
                System.DateTime today = System.DateTime.Today;
                return "[{'no':0,'id_pesan':'0000','kodea':'Gagal','tgl':'"+today.ToString("yyyy-MM-dd")+"','username':'0','namaitem':'Gagal terhubung ke server','warna':' ','ukuran':'0','harga':0,'jumlah':0,'ongkir':0,'kurir':'IxvoVia Reguler','noResi':'000000','vocer':0,'namaPenerima':'gagal','alamatPenerima':'Koneksi gagal, coba lagi','kota':'Koneksi gagal, coba lagi','provinsi':'Koneksi gagal, coba lagi','kodePos':'00000','noHp':'0000000000','banyakSepatu':3,'jenisPengiriman':'IxvoVia Reguler','bukti':'','urlFoto':'210-u.jpg','keterangan':0,'lampiran':null}]";
			}
		}
    }

}
