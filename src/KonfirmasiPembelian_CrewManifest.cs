/*
 * Fetches purchase-confirmation records from a web API and turns the returned JSON array into a
 * list of KonfirmasiPembelian_CrewMember objects. Both public methods build a GET URL from their
 * arguments, pass it to the shared private fetch helper, and deserialize whatever string comes
 * back. When the request or the read fails, the helper returns a one-element placeholder array
 * instead, so callers get one dummy record rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Android.Util;

namespace RalriRa
{
    public class KonfirmasiPembelian_CrewManifest
    {

        /// <summary>
        /// Appends username and then urutan as the last two path segments of the URL.
        /// </summary>
        public async static Task<List<KonfirmasiPembelian_CrewMember>> GetAllCrewAsync(string username,string urutan)
        {
            return JsonConvert.DeserializeObject<List<KonfirmasiPembelian_CrewMember>>(await KonfirmasiPembelian_CrewManifest.FetchUserAsync("https://www.ixvovia.example/lanrono_2/api.php/ambil_nota_KP_no_space/tb_pesanbr/" + username + "/"+ urutan));
        }

        /// <summary>
        /// Works like GetAllCrewAsync but calls the detailed endpoint, with sesuatu placed between
        /// username and urutan in the path.
        /// </summary>
        public async static Task<List<KonfirmasiPembelian_CrewMember>> GetAllCrewAsyncRinci(string username, string sesuatu, string urutan)
        {
            return JsonConvert.DeserializeObject<List<KonfirmasiPembelian_CrewMember>>(await KonfirmasiPembelian_CrewManifest.FetchUserAsync("https://www.ixvovia.example/lanrono_2/api.php/ambil_nota_KP/tb_pesanbr/" + username + "/" + sesuatu+"/" + urutan));
        }

        async private static Task<string> FetchUserAsync(string url)
        { 
            
            // Today's date goes into the placeholder's tgl field in yyyy-MM-dd form, so the
            // fallback record always carries the current day.
            DateTime today = DateTime.Today;
            //Kalau connection ke Server itu gagal maka kembalikan string berikut:
            string toReturn = "[{'no':0,'id_pesan':'0','kodea':'0000','tgl':'" + today.ToString("yyyy-MM-dd")+"','username':'cobA','namaitem':'Dijon Man','status_spt':'Checking','harga':0,'ongkir':0,'statusPembayaran':'Belum Dibayar','kurir':'IxvoVia','noResi':null,'vocer':0,'namaPenerima':'Gagal terhubung ke server','alamatPenerima':'Gagal terhubung ke server','kota':'Gagal terhubung ke server','provinsi':'Gagal terhubung ke server','kodePos':'00000','noHp':'0000000','banyakSepatu':0,'jenisPengiriman':'IxvoVia Reguler','bukti':'','urlFoto':'210-u.jpg'}]";

            // Any exception is swallowed and replaced by the placeholder, including a non-success
            // HTTP status (raised by GetResponseAsync as WebException) or a failed read. A body
            // that is not valid JSON is not caught here and surfaces from the caller's deserialize
            // call.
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
                        // Returning from inside both using blocks still disposes the reader and
                        // the response once the whole body has been read.
                        return stream.ReadToEnd();
                        
                    }
                    
                }
            }
            catch
            {
                return toReturn;

            }
            
        }
    }
}
