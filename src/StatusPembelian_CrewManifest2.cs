/*
 * Fetches the order lines for one order number from a web API as JSON and deserializes them into a
 * list of Ambil_Nota_CrewMember. GetAllCrewAsync builds the URL and awaits FetchUserAsync, which
 * does a GET and returns the response body. Any exception during the request or the read is
 * replaced by a one-item placeholder JSON array, so callers get a record whose recipient fields
 * carry a connection-failure message instead of an exception.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using Android.Widget;
using Android.Content;

namespace RalriRa
{
    public class StatusPembelian_CrewManifest2
    {
        public static async Task<List<Ambil_Nota_CrewMember>> GetAllCrewAsync(string nomorNota)
        {
            // nomorNota is appended to the path without escaping; errors from deserialization are
            // not caught and reach the caller.
            var json = await FetchUserAsync("https://www.ixvovia.com/lanrono_2/api.php/ambil_nota_nomor/tb_pesanbr/" + nomorNota);
            return JsonConvert.DeserializeObject<List<Ambil_Nota_CrewMember>>(json);
        }

        static async Task<string> FetchUserAsync(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                // GetResponseAsync throws a WebException for non-success HTTP statuses, so those
                // also fall through to the placeholder below.
                using (WebResponse response = await request.GetResponseAsync())
                {
                    using (Stream stream = response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                // The placeholder is dated today as yyyy-MM-dd and uses single-quoted strings,
                // which Json.NET accepts when parsing.
                DateTime theDate = DateTime.Today;
                return "[{'no':0,'id_pesan':'0','kodea':'0000','tgl':'" + theDate.ToString("yyyy-MM-dd") + "','username':'0','spt':'Dijon Man','status_spt':'Checking','harga':0,'ongkir':0,'statusPembayaran':'Belum Dibayar','kurir':'IxvoVia Reguler','noResi':null,'vocer':0,'namaPenerima':'Gagal terhubung ke server','alamatPenerima':'Gagal terhubung ke server','kota':'Gagal terhubung ke server','provinsi':'Gagal terhubung ke server','kodePos':'00000','noHp':'00000000000','banyakSepatu':0,'jenisPengiriman':'IxvoVia Reguler','bukti':'','urlFoto':'210-u.jpg'}]";
            }
        }
    }
}
