/*
 * Fetches purchase-note lists for the transaction screens from the storefront API and deserialises
 * the JSON into TransaksiPembelian_CrewMember objects. Both public methods build a URL path from
 * their arguments and share FetchUserAsync, which returns either the response body or a one-row
 * placeholder list. Because of that fallback, a network failure shows a single row labelled Gagal
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using RestSharp;
using Newtonsoft.Json;

namespace RalriRa
{
    public class TransaksiPembelian_CrewManifest
    {
        public static async Task<List<TransaksiPembelian_CrewMember>> GetAllCrewAsync(string username, string urutan)
        {
            var response = await FetchUserAsync("https://www.storefront.example/shop_2/api.php/" + "ambil_nota_TP_no_space/tb_pesanbr/" + username + "/"+urutan);
            return JsonConvert.DeserializeObject<List<TransaksiPembelian_CrewMember>>(response);
        }

        public static async Task<List<TransaksiPembelian_CrewMember>> GetAllCrewAsyncRinci(string username, string sesuatu, string urutan)
        {
            // The detailed variant adds one path segment, sesuatu, between username and urutan.
            var response = await FetchUserAsync("https://www.storefront.example/shop_2/api.php/" + "ambil_nota_TP/tb_pesanbr/" + username + "/" + sesuatu + "/" +urutan);
            return JsonConvert.DeserializeObject<List<TransaksiPembelian_CrewMember>>(response);
        }
        private static async Task<string> FetchUserAsync(string url)
        {
            // Any failure falls through to the placeholder, including an error HTTP status that
            // makes GetResponseAsync throw. Its zero amounts let decimal.Parse succeed in the
            // adapters, and its keterangan '0' selects the failed-delivery styling in
            // TransaksiPembelian_CrewMemberRecyclerViewAdapter.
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
                DateTime dt = DateTime.Today;
                // The placeholder fills in today's date as yyyy-MM-dd so that the adapters' date
                // parsing still works.
                return "[{'no':0,'id_pesan':'0000','kodea':'Gagal','tgl':'" + dt.ToString("yyyy-MM-dd") + "','username':'0','namaitem':'Gagal terhubung ke server','warna':' ','ukuran':'0','harga':'0','jumlah':'0','ongkir':'0','vocer':'0','keterangan':'0','status_spt':'Tersedia','bukti':'','statusPembayaran':'Lunas','urlFoto':'210-u.jpg'}]";
            }
        }
    }
}
