/*
 * Looks up orders by their nota number through a web API and deserializes the JSON array into a
 * list of Ambil_Nota_CrewMember objects. The public method builds the URL and the private helper
 * performs the GET. On failure the helper returns a one-element placeholder array stamped with
 * today's date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using Android.Util;
using Newtonsoft.Json;

namespace RalriRa
{
    public class KonfirmasiPembelian_CrewManifest2
    {
        public async static Task<List<Ambil_Nota_CrewMember>> GetAllCrewAsync(string nomorNota)
        {


            // The nota number becomes the final path segment. The list holds whatever records the
            // server sends, or the single placeholder on failure.
            return JsonConvert.DeserializeObject<List<Ambil_Nota_CrewMember>>(await KonfirmasiPembelian_CrewManifest2.FetchUserAsync("https://www.ixvovia.example/lanrono_2/api.php/ambil_nota_nomor/tb_pesanbr/" + nomorNota));

        }



        async private static Task<string> FetchUserAsync(string url)
        {
            // This placeholder uses the key spt instead of namaitem and numeric kota and provinsi,
            // so its shape differs from the one in KonfirmasiPembelian_CrewManifest.
            DateTime today = DateTime.Today;
            //Kalau connection ke Server itu gagal maka kembalikan string berikut:

            string toReturn = "[{'no':0,'id_pesan':'0','kodea':'0000','tgl':'" + today.ToString("yyyy-MM-dd") + "','username':'0','spt':'Dijon Man','status_spt':'Checking','harga':0,'ongkir':0,'statusPembayaran':'Belum Dibayar','kurir':'IxvoVia Reguler','noResi':null,'vocer':0,'namaPenerima':'Gagal terhubung ke server','alamatPenerima':'Gagal terhubung ke server','kota':0,'provinsi':0,'kodePos':'00000','noHp':'00000000000','banyakSepatu':0,'jenisPengiriman':'IxvoVia Reguler','bukti':'','urlFoto':'210-u.jpg'}]";


            try
            {
                //Step 1 : Declare HttpWebRequest
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (StreamReader stream = new StreamReader(response.GetResponseStream()))
                    {
                        return stream.ReadToEnd();
                    }
                }
            }
            catch
            {
                // Network errors, HTTP error statuses and read failures all land here and yield
                // the placeholder string.
                return toReturn;
            }
        }
    }
}
