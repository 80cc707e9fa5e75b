/*
 * Fetches the line items of one order by its number and turns the JSON reply into a list of
 * Ambil_Nota_CrewMember. GetAllCrewAsync appends nomorNota to the ambil_nota_nomor/tb_pesanbr
 * path, sends a GET through FetchUserAsync and deserializes the body with Json.NET.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Threading.Tasks;

namespace RalriRa
{
    public class TransaksiPembelian_CrewManifest2
    {
		
		public async static Task<List<Ambil_Nota_CrewMember>> GetAllCrewAsync(string nomorNota)
		{
			var jsonCrewMembers = await FetchUserAsync("https://www.shoestore.example/lanrono_2/api.php/ambil_nota_nomor/tb_pesanbr/" + nomorNota);

			return JsonConvert.DeserializeObject<List<Ambil_Nota_CrewMember>>(jsonCrewMembers);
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
                // Any exception, HTTP error statuses included, yields a one-record placeholder
                // array with today's date as yyyy-MM-dd; Json.NET accepts its single quotes, so
                // callers get one record instead of an exception.
                System.DateTime today = System.DateTime.Today;
                return "[{'no':0,'id_pesan':'0','kodea':'0000','tgl':'"+today.ToString("yyyy-MM-dd")+"','username':'0','spt':'Dijon Man','status_spt':'Checking','harga':0,'ongkir':0,'statusPembayaran':'Belum Dibayar','kurir':'IxvoVia Reguler','noResi':null,'vocer':0,'namaPenerima':'Gagal terhubung ke server','alamatPenerima':'Gagal terhubung ke server','kota':'Gagal terhubung ke server','provinsi':'Gagal terhubung ke server','kodePos':'00000','noHp':'00000000000','banyakSepatu':0,'jenisPengiriman':'IxvoVia Reguler','bukti':'','urlFoto':'210-u.jpg'}]";
			}
		}
    }
}
