/*
 * Fetches a user's wholesale purchase-status records and deserializes them into
 * StatusPembelian_CrewMember_dus lists. The two public methods differ only in endpoint and path:
 * one takes a user name and an order value, the other adds an extra segment between them. Both
 * share a fetcher that swallows every exception and returns a fixed one-record fallback list with
 * zeroed amounts, so a lost connection shows up as data rather than as an error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using RalriRa;
using Newtonsoft.Json;


namespace RalriRa
{
    public class StatusPembelian_CrewManifest_dus
    {
        public static async Task<List<StatusPembelian_CrewMember_dus>> GetAllCrewAsync(string username, string urutan)
        {
            // The segments are user name, then urutan, appended unescaped in that order.
            string url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_nota_SP_no_space_dus/tb_dus/" +username + "/" + urutan;

            string _json = await FetchUserAsync(url);
            return JsonConvert.DeserializeObject<List<StatusPembelian_CrewMember_dus>>(_json);
        }

        public static async Task<List<StatusPembelian_CrewMember_dus>> GetAllCrewAsyncRinci(string username, string sesuatu, string urutan)
        {
            // This adds sesuatu between the user name and urutan and uses a different endpoint
            // from the method above.
            string url = "https://www.shoeshop.example/lanrono_2/api.php/ambil_nota_SP_dus/tb_dus/" + username + "/" +sesuatu+"/"+urutan ;

            string _json = await FetchUserAsync(url);
            return JsonConvert.DeserializeObject<List<StatusPembelian_CrewMember_dus>>(_json);
        }

        private static async Task<String> FetchUserAsync(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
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
            catch (Exception e)
            {
                // DateTime.Today carries midnight, so the fallback date has the form "yyyy-MM-dd
                // 00:00:00". The caught exception is not logged or rethrown.
                DateTime today = DateTime.Today;
                // In this fallback noResi is an empty string, not the null used by the
                // invoice-number fetcher, so consumers receive "".
                return "[{\'no\':0,\'id_pesan\':\'0\',\'kodea\':\'0000\',\'tgl\':\'" + today.ToString("yyyy-MM-dd HH:mm:ss") + "\',\'username\':\'0\',\'spt\':\'Dijon Man\',\'status_spt\':\'Checking\',\'harga\':0,\'ongkir\':0,\'statusPembayaran\':\'Belum Dibayar\',\'kurir\':\'IxvoVia Reguler\',\'noResi\':\'\',\'vocer\':0,\'namaPenerima\':\'Gagal terhubung ke server\',\'alamatPenerima\':\'Gagal terhubung ke server\',\'kota\':\'Gagal terhubung ke server\',\'provinsi\':\'Gagal terhubung ke server\',\'kodePos\':\'00000\',\'noHp\':\'00000000000\',\'banyakSepatu\':0,\'jenisPengiriman\':\'IxvoVia Reguler\',\'bukti\':\'\',\'urlFoto\':\'210-u.jpg\'}]";
            }

        }
    }
}
