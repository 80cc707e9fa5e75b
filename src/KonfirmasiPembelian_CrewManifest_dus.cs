/*
 * Reads a user's box-order confirmation records from two endpoints. GetAllCrewAsync sends username
 * and urutan; GetAllCrewAsyncRinci calls a different endpoint that adds a sesuatu segment between
 * them. Both share FetchUserAsync, which turns any request failure into a one-record placeholder
 * array instead of an exception. Deserialization errors from a malformed server body still reach
 * the caller.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;
using Java.Util.Logging;
using RalriRa.Resources;
using System.IO;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;






namespace RalriRa
{
    public partial class KonfirmasiPembelian_CrewManifest_dus
    {

        public static async Task<List<KonfirmasiPembelian_CrewMember_dus>> GetAllCrewAsync(string username, string urutan)
        {
            // The segments are joined with '/' without encoding, so username "u1" and urutan "2"
            // give ".../tb_dus/u1/2". A '/' inside a value would add a path segment.
            string url = "https://www.tokosepatu.example/toko_2/api.php/ambil_nota_KP_no_space_dus/tb_dus/" + username + "/" + urutan;
            var response = await FetchUserAsync(url);
            return JsonConvert.DeserializeObject<List<KonfirmasiPembelian_CrewMember_dus>>(response);
        }

        public static async Task<List<KonfirmasiPembelian_CrewMember_dus>> GetAllCrewAsyncRinci(string username, string sesuatu, string urutan)
        {
            // With username "u1", sesuatu "a" and urutan "2", the path ends ".../tb_dus/u1/a/2".
            string url = "https://www.tokosepatu.example/toko_2/api.php/ambil_nota_KP_dus/tb_dus/" + username + "/" + sesuatu + "/" + urutan;
            var response = await FetchUserAsync(url);
            return JsonConvert.DeserializeObject<List<KonfirmasiPembelian_CrewMember_dus>>(response);
        }

        private static async Task<string> FetchUserAsync(string url)
        {
            try
            {
                var httpReq = (HttpWebRequest)WebRequest.Create(url);
                httpReq.ContentType = "application/json";
                httpReq.Method = "GET";
                using (WebResponse response = await httpReq.GetResponseAsync())
                {

                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                // Exception di get response misal ga konek ke server

                DateTime today = DateTime.Today;

                // This placeholder uses some keys and value types that differ from the other
                // fallback, such as 'hrg', 'kodepos' and a string 'vocer'. Newtonsoft matches keys
                // to properties without regard to case and by default ignores keys that have no
                // matching property.
                string crewManifest = "[{'no':0,"
                + "'id_pesan':'0000',"
                + "'kodea':'Gagal',"
                + "'tgl':'" + today.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                + "'username':'Gagal',"
                + "'spt':'Gagal terhubung ke server',"
                + "'status_spt':'Checking',"
                + "'hrg':10000,"
                + "'ongkir':0,"
                + "'statusPembayaran':'Checking',"
                + "'kurir':'IxvoVia Reg',"
                + "'noResi':'gagal',"
                + "'vocer':'0',"
                + "'namaPenerima':'Koneksi gagal, coba lagi',"
                + "'alamatPenerima':'Koneksi gagal, coba lagi',"
                + "'kota':'Koneksi gagal, coba lagi',"
                + "'provinsi':'Koneksi gagal, coba lagi',"
                + "'kodepos':'00000',"
                + "'noHp':'000000',"
                + "'banyakSepatu':0,"
                + "'jenisPengiriman':'IxvoVia Reguler',"
                + "'bukti':'',"
                + "'urlFoto':'210-u.jpg'}]";

                // Both public methods deserialize this string as they would a server body, so
                // callers cannot tell it apart by type.
                return crewManifest;
            }
        }

    }
}
