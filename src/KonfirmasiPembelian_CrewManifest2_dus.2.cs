using System.Collections.Generic;
using Newtonsoft.Json;
using Android.Content;

namespace RalriRa
{
    public class KonfirmasiPembelian_CrewManifest2_dus
    {
        private static Context mContext = Android.App.Application.Context;

        public string no { get; set; }
        public string barang { get; set; }
        public string banyak { get; set; }
        public string total_hrg { get; set; }

        public static string test;

        public static async System.Threading.Tasks.Task<List<Ambil_Nota_CrewMember_dus>> GetAllCrewAsync(string kodeA)
        {
            var jsonResult = await MainActivity.FetchUserAsync2("https://www.shoestore.example/lanrono_2/api.php/list_dus/" + kodeA);
            test = jsonResult;
            var recyclerViewJson = JsonConvert.DeserializeObject< List<Ambil_Nota_CrewMember_dus>>(jsonResult);
            BagiDataAmbilNotaKP_dus.AmbilNota_konfirmasiPembelian = recyclerViewJson;
            return BagiDataAmbilNotaKP_dus.AmbilNota_konfirmasiPembelian;
        }
    }
}
