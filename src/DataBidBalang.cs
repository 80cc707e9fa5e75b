/*
 * A property bag with no behaviour that holds string and int values in public get/set
 * auto-properties.
 */
namespace RalriRa
{
    internal class DataBidBalang
    {
        public string cek_tb_bid { get; set; }
        public string peringkat1 { get; set; }
        public string peringkat2 { get; set; }
        public string peringkat3 { get; set; }
        public string poin1 { get; set; }
        public string poin2 { get; set; }
        public string poin3 { get; set; }
        /// <summary>
        /// Only rank and bidbalang_ke are int. Every other value, including the poin and random
        /// ones, is a string and must be parsed before any arithmetic or numeric comparison.
        /// </summary>
        public int rank { get; set; }
        public string username { get; set; }
        public string poinku { get; set; }
        public string judul_bidbalang { get; set; }
        public int bidbalang_ke { get; set; }
        public string nama_hadiah { get; set; }
        public string random1 { get; set; }
        public string random2 { get; set; }
        public string random3 { get; set; }
        public string random4 { get; set; }
        public string randomKu { get; set; }
        public string status_waktu { get; set; }
        public string keterangan { get; set; }
        public string sisaTekan { get; set; }
    }
}
