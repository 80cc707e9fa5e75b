/*
 * Looks up the box-order records for one order number and deserializes them. When the request
 * fails, FetchUserAsync does not throw. Instead it returns a hand-built JSON array with one
 * placeholder record, whose recipient name and address carry the connection-failure text. The
 * caller then gets a one-item list rather than an exception, though a malformed server body still
 * throws during deserialization.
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
    public partial class KonfirmasiPembelian_CrewManifest2_dus
    {

        /// <summary>
        /// nomorNota is appended as a raw path segment with no encoding.
        /// </summary>
        public static async Task<List<Ambil_Nota_CrewMember_dus>> GetAllCrewAsync(string nomorNota)
        {
            string url = "https://www.tokosepatu.example/toko_2/api.php/ambil_nota_nomor_dus/tb_dus/" + nomorNota;
            var response = await FetchUserAsync(url);
            return JsonConvert.DeserializeObject<List<Ambil_Nota_CrewMember_dus>>(response);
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

                // Newtonsoft accepts the single-quoted strings and the null. DateTime.Today has a
                // zero time part, so tgl always ends in 00:00:00.
                string crewManifest = "[{'no':0,"
                + "'id_pesan':'0',"
                + "'kodea':'0000',"
                + "'tgl':'" + today.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                + "'username':'0',"
                + "'spt':'Dijon Man',"
                + "'status_spt':'Checking',"
                + "'harga':0,"
                + "'ongkir':0,"
                + "'statusPembayaran':'Belum Dibayar',"
                + "'kurir':'IxvoVia Reguler',"
                + "'noResi':null,"
                + "'vocer':0,"
                + "'namaPenerima':'Gagal terhubung ke server',"
                + "'alamatPenerima':'Gagal terhubung ke server',"
                + "'kota':0,"
                + "'provinsi':0,"
                + "'kodePos':'00000',"
                + "'noHp':'00000000000',"
                + "'banyakSepatu':0,"
                + "'jenisPengiriman':'IxvoVia Reguler',"
                + "'bukti':'',"
                + "'urlFoto':'210-u.jpg'}]";

                // The placeholder is returned as though the server had sent it, so GetAllCrewAsync
                // deserializes it on the same path as a real response.
                return crewManifest;
            }
        }

    }
}
