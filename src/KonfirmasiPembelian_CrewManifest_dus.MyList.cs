/*
 * Describes a listed order as string properties and loads the signed-in user's orders from the
 * server into the shared BagiData2_dus.CrewManifest list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Android.Content;

namespace RalriRa
{
    public partial class KonfirmasiPembelian_CrewManifest_dus
    {
        private static Context mContext = Android.App.Application.Context;

        public string status_pembayaran { get; set; }
        public string kurir { get; set; }
        public string kodea { get; set; }
        public string nama_penerima { get; set; }
        public string alamat_penerima { get; set; }
        public string provinsi { get; set; }
        public string kota { get; set; }
        public string kode_pos { get; set; }
        public string hp { get; set; }
        public string jenis_pengiriman { get; set; }
        public string hrg { get; set; }
        public string banyak { get; set; }
        public string ongkir { get; set; }
        public string vocer { get; set; }
        public string timer { get; set; }
        public string id_proses { get; set; }

        /// <summary>
        /// Fetches a JSON array from the my_list_dus endpoint, with BagiData2_dus.username appended
        /// to the path, and deserializes it into KonfirmasiPembelian_CrewMember_dus objects. It
        /// returns the same list it stores. Failures in the fetch or in parsing are not caught here
        /// and reach the caller.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<KonfirmasiPembelian_CrewMember_dus>> GetAllCrewAsync()
        {
            var jsonResult = await MainActivity.FetchUserAsync2("https://www.shoestore.example/lanrono_2/api.php/my_list_dus/"+BagiData2_dus.username);
            var crewMembers = JsonConvert.DeserializeObject< List<KonfirmasiPembelian_CrewMember_dus>>(jsonResult);
            

            // The detail screen reads this shared list at the position given by its "index" extra,
            // so the list must be filled before that screen opens. Each call replaces the previous
            // list.
            BagiData2_dus.CrewManifest = crewMembers;
            return BagiData2_dus.CrewManifest;
        }
    }
}
