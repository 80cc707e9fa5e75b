/*
 * Gets the assortment details for one shoe and a box count from a web API and turns the JSON reply
 * into a list of Ambil_Data_Assortment. The request is a plain GET whose whole response body is
 * read as a string before it is deserialised.
 */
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
        public static async Task<List<Ambil_Data_Assortment>> AmbilSemuaDataAssortmentSepatu(string id_sepatu, string jumlah_dus)
        {
            // Both arguments are joined into the URL path as given. A JSON body of null gives a
            // null list, not an empty one.
            return JsonConvert.DeserializeObject<List<Ambil_Data_Assortment>>(await FetchUserAsync("https://www.shoestore.example/lanrono_2/api.php/ambil_data_assortment/assortment_detail/" + id_sepatu + "/" + jumlah_dus));
        }

        private static async Task<string> FetchUserAsync(string url)
        {
            // Any failure, whether a network error, an HTTP error status or a read error,
            // reaches the caller.
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                // GetResponseAsync throws WebException for HTTP error statuses. The using blocks
                // close the response and its stream once the body has been read.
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
                throw;
            }
        }
    }
}
