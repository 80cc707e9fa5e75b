/*
 * Holds one static, settable list of Ambil_Nota_CrewMember records that any code in the assembly
 * can read or replace.
 */
using System.Collections.Generic;
using static RalriRa.KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2;
using static RalriRa.StatusPembelian_CrewManifest2;

namespace RalriRa
{
    static class BagiDataAmbilNotaTP
    {
        public static List<Ambil_Nota_CrewMember> AmbilNota_transaksiPembelian { get; set; }
    }
}
