using System.Collections.Generic;

namespace RalriRa
{
    /// <summary>
    /// The retail orders awaiting payment, filled by the history list page; the confirmation
    /// screen reads the one at its "index".
    /// </summary>
    static class BagiData2
    {
        public static List<KonfirmasiPembelian_CrewMember> CrewManifest { get; set; }
    }

    /// <summary>
    /// The box orders awaiting payment, filled by the history list page, and the member they
    /// belong to.
    /// </summary>
    static class BagiData2_dus
    {
        public static List<KonfirmasiPembelian_CrewMember_dus> CrewManifest { get; set; }
        public static string username;
    }
}
