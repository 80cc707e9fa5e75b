/*
 * Holds a date and time as separate year-to-second strings plus a combined tanggal string, with no
 * parsing or checks.
 */
using Android.App;
using System;

namespace RalriRa
{
    class TanggalWaktu
    {
        public String tanggal { get; set; }
        public String year{ get; set; }
        public String month { get; set; }
        public String day { get; set; }
        public String hour { get; set; }
        public String minute { get; set; }
        public String second { get; set; }

    }

}
