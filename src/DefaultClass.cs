/*
 * Holds the values sent with each form POST: the target address split into site and API path, a
 * client header name and value, an application name and an IP address. AmbilAlamatIP overwrites
 * ipAddress with the device's public address.
 */
using System;
using System.Threading.Tasks;

namespace RalriRa.KumpulanClass
{
    /// <summary>
    /// Data bawaan untuk API form (POST): alamat, header dan identitas aplikasi.
    /// </summary>
    public class DefaultClass
    {
        public string ipAddress = "127.0.0.1";
        public string application = "RalriRa Android";
        public string headerName = "X-Client";
        public string headerData = "RalriRa";
        public string linkWebsite = "https://www.ixvovia.example/";
        public string linkApi = "lanrono_2/api.php";

        public DefaultClass()
        {
        }

        //Ambil alamat IP publik perangkat
        public async Task AmbilAlamatIP()
        {
            try
            {
                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                {
                    // Trim removes surrounding whitespace from the reply. Any failure lands in the
                    // empty catch, so ipAddress keeps its previous value and callers go on as
                    // normal.
                    ipAddress = (await client.GetStringAsync("https://api.ipify.org/")).Trim();
                }
            }
            catch
            {
            }
        }
    }
}
