using System;

namespace RalriRa
{
    class AmbilWaktu
    {
        //Waktu sekarang pada perangkat
        public DateTime ambilWaktuSekarangDalamDateTime()
        {
            return DateTime.Now;
        }
    }
}
