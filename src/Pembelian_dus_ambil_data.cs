using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RalriRa
{
    public class Pembelian_dus_ambil_data
    {
        //ASSORTMENT DUS YG DIPILIH
        public static async Task<List<Ambil_Data_Assortment>> AmbilSemuaDataAssortmentSepatuX(string id_sepatu, string jumlah_dus)
        {
            // id_sepatu and jumlah_dus are appended to the path without encoding. The response
            // must be a JSON array that maps to Ambil_Data_Assortment.
            return JsonConvert.DeserializeObject<List<Ambil_Data_Assortment>>(await FetchUserAsync("https://www.shoestore.example/lanrono_2/api.php/ambil_data_assortment/assortment_detail/" + id_sepatu + "/" + jumlah_dus));
        }

        private static async Task<string> FetchUserAsync(string url)
        {
            // Any failure, whether a network error, an HTTP error status or a read error, is
            // caught here and never reaches the caller.
            try
            {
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
                // On failure this returns a one-item array whose prices are all zero. Because
                // warna6 is null, the colour list in the adapter stops after five entries.
                return "[{'id':'0','nama':'ASSORTMENT A','macam_ukuran':'0','ukuran':'0, 0, 0, 0, 0, 0','jumlah':'0, 0, 0, 0, 0, 0','hargaTotalSepatu':0,'diskonPertama':0,'hargaSetelahDiskonPertama':0,'diskonKedua':0,'hargaSetelahDiskonKedua':0,'hargaHarusBayar':0,'warna1':'Koneksi Terputus','warna2':'Koneksi Terputus','warna3':'Koneksi Terputus','warna4':'Koneksi Terputus','warna5':'Koneksi Terputus','warna6':null}]";
            }
        }
    }
}
