/*
 * Declares one order line as four string properties, no, barang, banyak and total_hrg, next to a
 * static application context and a static string field test.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Android.Content;

namespace RalriRa
{
    public partial class KonfirmasiPembelian_CrewManifest2_dus
    {
        private static Context mContext = Android.App.Application.Context;

        public string no { get; set; }
        public string barang { get; set; }
        public string banyak { get; set; }
        public string total_hrg { get; set; }

        public static string test;
    }
}
