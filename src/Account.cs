/*
 * Plain data classes, almost all made only of auto-properties with public getters and setters.
 * Several of them (CekPoke, SoalTIM, CekTimer, ambilTimmer, DataTIM) are filled from JSON by
 * Newtonsoft's JsonConvert in TimTunggu. That parser matches JSON keys to these property names, so
 * renaming a property or changing its type changes what a response fills in. No property has an
 * initializer, so nested objects and lists stay null until assigned. SFData and SFDataRepo are the
 * only classes with constructors. RandomIntArrayTools is the only type with a method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;

namespace RalriRa
{
    /// <summary>
    /// Seven string properties and no constructor, so each starts as null, and nothing here checks
    /// that the values are present or consistent with one another.
    /// </summary>
    public class AmbilCptch
    {
        public string subjek1
        {
            get;
            set;
        }

        public string subjek2
        {
            get;
            set;
        }

        public string tokenNoS
        {
            get;
            set;
        }

        public string tokenT
        {
            get;
            set;
        }

        public string teks
        {
            get;
            set;
        }

        public string pertanyaan
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Used as the status member of Ixvovia. code is a string, so comparing it with a number needs
    /// a text comparison or parsing first.
    /// </summary>
    public class Status
    {
        public string code
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One wide record covering many unrelated kinds of data, with nothing that requires all of
    /// them to be set; any property never assigned stays null. Every scalar is a string, including
    /// ones that look numeric or date-like, so callers parse them as needed.
    /// </summary>
    public class Hasil
    {
        public string username
        {
            get;
            set;
        }

        public string email
        {
            get;
            set;
        }

        public string loginCode
        {
            get;
            set;
        }

        public string persenShare
        {
            get;
            set;
        }

        public string tanggal
        {
            get;
            set;
        }

        public string versionCode
        {
            get;
            set;
        }

        public string versionName
        {
            get;
            set;
        }

        public string applicationName
        {
            get;
            set;
        }

        public string id
        {
            get;
            set;
        }

        public string status
        {
            get;
            set;
        }

        public string blacklist
        {
            get;
            set;
        }

        public string loginMulti
        {
            get;
            set;
        }

        public string statusKoar
        {
            get;
            set;
        }

        public string konfirmasiEmail
        {
            get;
            set;
        }

        public string namaTimer
        {
            get;
            set;
        }

        public string hp
        {
            get;
            set;
        }

        public string judul
        {
            get;
            set;
        }

        public string subjudul
        {
            get;
            set;
        }

        public string info1
        {
            get;
            set;
        }

        public string info2
        {
            get;
            set;
        }

        public string info3
        {
            get;
            set;
        }

        public string info4
        {
            get;
            set;
        }

        public string info5
        {
            get;
            set;
        }

        public string foto
        {
            get;
            set;
        }

        public string gameStatus
        {
            get;
            set;
        }

        public string gameKoar
        {
            get;
            set;
        }

        public string bolehMasuk
        {
            get;
            set;
        }

        public string id_kategori_soal
        {
            get;
            set;
        }

        public string pertanyaan
        {
            get;
            set;
        }

        public string idProduk
        {
            get;
            set;
        }

        public string link_gambar
        {
            get;
            set;
        }

        public string namaProduk
        {
            get;
            set;
        }

        public string hargaProduk
        {
            get;
            set;
        }

        public string link_pilihanGambar1
        {
            get;
            set;
        }

        public string link_pilihanGambar2
        {
            get;
            set;
        }

        public string link_pilihanGambar3
        {
            get;
            set;
        }

        public string link_youtube
        {
            get;
            set;
        }

        public string timerSecond
        {
            get;
            set;
        }

        public string nilaiTekan
        {
            get;
            set;
        }

        public string rewardBertambah
        {
            get;
            set;
        }

        public string tiketBertambah
        {
            get;
            set;
        }

        public string hompimpaKe
        {
            get;
            set;
        }

        /// <summary>
        /// Null, not empty, until assigned, so check it before iterating.
        /// </summary>
        public List<DataPemenang> dataPemenang
        {
            get;
            set;
        }

        public string namaA
        {
            get;
            set;
        }

        public string namaB
        {
            get;
            set;
        }

        public string saldoTingkat
        {
            get;
            set;
        }

        public string referral
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }

        public string gold
        {
            get;
            set;
        }

        public string saldo
        {
            get;
            set;
        }

        public string tiket
        {
            get;
            set;
        }

        public string medali
        {
            get;
            set;
        }

        public string payday
        {
            get;
            set;
        }

        public string no
        {
            get;
            set;
        }

        public string saldoKu
        {
            get;
            set;
        }

        public List<Perolehan> perolehan
        {
            get;
            set;
        }

        /// <summary>
        /// Like the other two lists in this class, it has no initializer and starts as null.
        /// </summary>
        public List<DataNotif> dataNotif
        {
            get;
            set;
        }

        public string sn
        {
            get;
            set;
        }

        public string harga
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Carries the same two keys, halaman and id_produk, that DataNotif also has, without
    /// DataNotif's other fields.
    /// </summary>
    public class DetailNotif
    {
        public string halaman { get; set; }
        public string id_produk { get; set; }
    }


    /// <summary>
    /// All nine values are strings, including no and id, so sorting by them as text orders "10"
    /// before "9".
    /// </summary>
    public class DataNotif
    {
        public string no { get; set; }
        public string id { get; set; }
        public string username { get; set; }
        public string tanggal { get; set; }
        public string judul { get; set; }
        public string isi { get; set; }
        public string halaman { get; set; }
        public string id_produk { get; set; }
        public string status { get; set; }

    }

    /// <summary>
    /// The three date-like fields and saldo are kept as strings, so ordering or arithmetic on them
    /// needs parsing first.
    /// </summary>
    public class Perolehan
    {
        public string no
        {
            get;
            set;
        }

        public string tanggal
        {
            get;
            set;
        }

        public string tanggal_pengajuan
        {
            get;
            set;
        }

        public string tanggal_acc
        {
            get;
            set;
        }

        public string saldo
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike the other records here, it is meant to be built through its constructor, though its
    /// setters stay public.
    /// </summary>
    public class SFData
    {
        public string tanggal
        { get; set; }

        public string saldo
        { get; set; }

        public string keterangan
        { get; set; }

        /// <summary>
        /// The parameter saldoKu is stored in the saldo property. For example, new SFData(t,
        /// "5000", k).saldo is "5000".
        /// </summary>
        public SFData(string tanggal, string saldoKu, string keterangan)
        {
            this.tanggal = tanggal;
            this.saldo = saldoKu;
            this.keterangan = keterangan;
        }
    }

    /// <summary>
    /// Holds one ObservableCollection of SFData that can be reached two ways: through the public
    /// field, or through the property that reads and writes that same field.
    /// </summary>
    public class SFDataRepo
    {
        /// <summary>
        /// Backing store for OrderCollection. Assigning either the field or the property replaces
        /// the collection seen through both.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SFData> sfDataInfo;
        /// <summary>
        /// The setter only swaps the reference, and this class raises no property-change event, so
        /// anything holding the old collection keeps seeing it. Adding or removing items in place
        /// raises the collection's own change events.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SFData> OrderCollection
        {
            get { return this.sfDataInfo; }
            set { this.sfDataInfo = value; }
        }

        /// <summary>
        /// Starts with an empty collection, so OrderCollection is not null unless null is assigned
        /// later.
        /// </summary>
        public SFDataRepo()
        {
            sfDataInfo = new System.Collections.ObjectModel.ObservableCollection<SFData>();
        }
    }

    /// <summary>
    /// Item type of Hasil.dataPemenang. peringkat and tiket_terkumpul are strings, so sorting by
    /// them as text puts "10" before "9".
    /// </summary>
    public class DataPemenang
    {
        public string username
        {
            get;
            set;
        }

        public string peringkat
        {
            get;
            set;
        }

        public string tiket_terkumpul
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Ixvovia holds the status plus the result list. IxvoviaClass wraps it one level deeper, under
    /// the ixvovia key.
    /// </summary>
    public class Ixvovia
    {
        /// <summary>
        /// A nested Status object, not a string, unlike the status members of the flat result
        /// classes further down.
        /// </summary>
        public Status status
        {
            get;
            set;
        }

        /// <summary>
        /// Has no initializer, so it is null when never assigned; callers see an empty list and a
        /// missing list as different cases.
        /// </summary>
        public List<Hasil> hasil
        {
            get;
            set;
        }

    }

    public class IxvoviaClass
    {
        public Ixvovia ixvovia
        {
            get;
            set;
        }
    }

    /// <summary>
    /// status is a string here, while CekStatusBidbalang, BonusBidbalang and InputSN type their
    /// status as int.
    /// </summary>
    public class RequestToken
    {
        public string status
        {
            get;
            set;
        }

        public string token
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    public class AmbilIklan
    {
        public string id
        {
            get;
            set;
        }

        public string judul
        {
            get;
            set;
        }

        public string gambar
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    public class AmbilVocer
    {
        public string status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }

        public string vocer
        {
            get;
            set;
        }
    }

    public class AmbilKeterangan
    {
        public string status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// biaya_barang_total is text like the other two fields, so it must be parsed before any sum.
    /// </summary>
    public class AmbilBiayaTotalBarang
    {
        public string status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }

        public string biaya_barang_total
        {
            get;
            set;
        }

    }

    public class AmbilService
    {
        public string service
        {
            get;
            set;
        }

        public string value
        {
            get;
            set;
        }

        public string etd
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Both weights are separate strings, and nothing here keeps berat_kg and berat_gram consistent
    /// with each other.
    /// </summary>
    public class Ambilberat
    {
        public string status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }

        public string berat_kg
        {
            get;
            set;
        }

        public string berat_gram
        {
            get;
            set;
        }

    }

    public class Kota_rajaongkir
    {
        public string city_id { get; set; }
        public string city_name { get; set; }
    }

    public class Provinsi_rajaongkir
    {
        public string province_id { get; set; }
        public string province { get; set; }
    }

    /// <summary>
    /// imageSource is a plain string; nothing in this class resolves or loads it.
    /// </summary>
    public class pilihanMenu
    {
        public string judul { get; set; }

        public string imageSource { get; set; }

    }

    /// <summary>
    /// Declared internal, so it is visible only inside this assembly, unlike the public classes
    /// above.
    /// </summary>
    internal class ambilDilihat
    {
        public string dilihat
        {
            get;
            set;
        }
    }

    internal class ambilBintang
    {
        public string bintang
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has no access modifier, so it is internal. TimTunggu deserializes the poke reply into it and
    /// shows keterangan in a toast. When the request fails, it receives FetchPokeAsync's fixed
    /// reply, whose status is "0".
    /// </summary>
    class CekPoke
    {
        public string status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    class CekStatusBidbalang
    {
        public string keterangan
        {
            get;
            set;
        }

        /// <summary>
        /// An int, so a JSON string that is not a number cannot be read into it, whereas the string
        /// status properties elsewhere accept any scalar.
        /// </summary>
        public int status
        {
            get;
            set;
        }
    }

    /// <summary>
    /// blokir is an int, so a reply without that key leaves it at 0.
    /// </summary>
    class Cek_blokir
    {
        public int blokir
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Gold is capitalised, unlike UserData.gold. Newtonsoft falls back to case-insensitive
    /// matching, so a key spelled gold still reaches it.
    /// </summary>
    class Ambil_profil
    {
        public int Gold
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Shares tanggal, judul, subjudul, info1 to info5 and foto with Hasil but types no and status
    /// as int. String is the same type as string.
    /// </summary>
    class Ambil_info_server
    {
        public int no
        {
            get;
            set;
        }

        public String tanggal
        {
            get;
            set;
        }

        public String judul
        {
            get;
            set;
        }

        public String subjudul
        {
            get;
            set;
        }

        public String info1
        {
            get;
            set;
        }

        public String info2
        {
            get;
            set;
        }

        public String info3
        {
            get;
            set;
        }

        public String info4
        {
            get;
            set;
        }

        public String info5
        {
            get;
            set;
        }

        public int status
        {
            get;
            set;
        }

        public String foto
        {
            get;
            set;
        }
    }

    class profileKu
    {
        public String foto
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A flat record in which every property is a string except blacklist.
    /// </summary>
    class UserData
    {
        public string username_reg
        {
            get;
            set;
        }

        public string hp
        {
            get;
            set;
        }

        public string status
        {
            get;
            set;
        }

        public string status_member
        {
            get;
            set;
        }

        public string Tpoin
        {
            get;
            set;
        }

        public string gold
        {
            get;
            set;
        }

        public string silver
        {
            get;
            set;
        }

        public string status_bayar_bid
        {
            get;
            set;
        }

        public string status_bayar_bid2
        {
            get;
            set;
        }

        public string kode_masuk_bid
        {
            get;
            set;
        }

        public string kode_masuk_bid2
        {
            get;
            set;
        }

        public string status_bayar_tim
        {
            get;
            set;
        }

        public string cek_bidder
        {
            get;
            set;
        }

        public string cek_timmer
        {
            get;
            set;
        }

        public string cek_sn_terdaftar
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }

        public string point
        {
            get;
            set;
        }

        public string sn
        {
            get;
            set;
        }

        public string jenisSN
        {
            get;
            set;
        }

        public string namaTimer
        {
            get;
            set;
        }

        /// <summary>
        /// An int here while Hasil.blacklist is a string, so moving a value between the two needs a
        /// conversion.
        /// </summary>
        public int blacklist
        {
            get;
            set;
        }

    }

    public class DaftarBaru
    {
        public string cek_daftar
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    class BonusBidbalang
    {
        public int status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// status is an int, as in CekStatusBidbalang and BonusBidbalang.
    /// </summary>
    class InputSN
    {
        public int status
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// TimTunggu fills this from the timer service reply. Every field is a string, so any numeric
    /// timer value arrives as text. The only field that code reads is errorMessage, which stays
    /// null on a normal reply.
    /// </summary>
    class CekTimer
    {
        public string timer
        {
            get;
            set;
        }

        public string request_id
        {
            get;
            set;
        }

        public string status
        {
            get;
            set;
        }

        public string now
        {
            get;
            set;
        }

        public string start_time
        {
            get;
            set;
        }

        public string start_seconds
        {
            get;
            set;
        }

        public string seconds_elapsed
        {
            get;
            set;
        }

        public string seconds_remaining
        {
            get;
            set;
        }

        public string message
        {
            get;
            set;
        }

        /// <summary>
        /// TimerAsync sets this to one of two fixed texts for a 504 or 404 reply, and TimTunggu
        /// compares it against those same texts exactly. The strings in both places must match
        /// character for character.
        /// </summary>
        public string errorMessage
        {
            get;
            set;
        }
    }

    /// <summary>
    /// versionCode is an int here while Hasil.versionCode is a string.
    /// </summary>
    class versiApp
    {
        public string tanggal
        {
            get;
            set;
        }

        public int versionCode
        {
            get;
            set;
        }

        public string versionName
        {
            get;
            set;
        }

        public string applicationName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has the same keys as CekTimer plus new_start_time and new_start_seconds. Its time and second
    /// counts are ints, so a non-numeric text value for them cannot be read into this class,
    /// although CekTimer accepts one.
    /// </summary>
    class GetTimerSetting
    {
        public string timer
        {
            get;
            set;
        }

        public string request_id
        {
            get;
            set;
        }

        public string status
        {
            get;
            set;
        }

        public int now
        {
            get;
            set;
        }

        public int start_time
        {
            get;
            set;
        }

        public int start_seconds
        {
            get;
            set;
        }

        public int seconds_elapsed
        {
            get;
            set;
        }

        public int seconds_remaining
        {
            get;
            set;
        }

        public string message
        {
            get;
            set;
        }

        public int new_start_time
        {
            get;
            set;
        }
        public int new_start_seconds
        {
            get;
            set;
        }

        public string errorMessage
        {
            get;
            set;
        }
    }

    /// <summary>
    /// TimTunggu fills this from the ranking request and shows only poinku_tim and, for ranks one
    /// to three, username_prop_N with prop_rank_N. TimTunggu does not read the other fields.
    /// </summary>
    class DataTIM
    {
        public string cek_tb_tim
        {
            get;
            set;
        }

        public string prop_rank_1
        {
            get;
            set;
        }

        public string prop_rank_2
        {
            get;
            set;
        }

        public string prop_rank_3
        {
            get;
            set;
        }
        public string nilai_prop_1
        {
            get;
            set;
        }

        public string nilai_prop_2
        {
            get;
            set;
        }

        public string nilai_prop_3
        {
            get;
            set;
        }

        public string username_prop_1
        {
            get;
            set;
        }

        public string username_prop_1_2
        {
            get;
            set;
        }

        public string username_prop_2
        {
            get;
            set;
        }

        public string username_prop_2_2
        {
            get;
            set;
        }

        public string username_prop_3
        {
            get;
            set;
        }

        public string username_prop_3_3
        {
            get;
            set;
        }

        public string poin_username_prop_1
        {
            get;
            set;
        }

        public string poin_username_prop_1_2
        {
            get;
            set;
        }

        public string poin_username_prop_2
        {
            get;
            set;
        }

        public string poin_username_prop_2_2
        {
            get;
            set;
        }

        public string poin_username_prop_3
        {
            get;
            set;
        }

        public string poin_username_prop_3_2
        {
            get;
            set;
        }

        public string poinku_tim
        {
            get;
            set;
        }

        public string judul_tim
        {
            get;
            set;
        }

        /// <summary>
        /// The only int in this class; every other field is a string.
        /// </summary>
        public int tim_ke
        {
            get;
            set;
        }

        public string random_soal
        {
            get;
            set;
        }

        public string status_waktu
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Every field except soal is an int, so missing keys read as 0. TimTunggu uses two separate
    /// instances: one from the question-number request for nomor_soal, and one from the
    /// entry-status request for status_masuk_tim.
    /// </summary>
    class SoalTIM
    {
        public int no
        {
            get;
            set;
        }

        public int tanggal
        {
            get;
            set;
        }

        public string soal
        {
            get;
            set;
        }

        public int jawaban
        {
            get;
            set;
        }

        public int poin
        {
            get;
            set;
        }

        public int variabel
        {
            get;
            set;
        }

        public int status_tunggu
        {
            get;
            set;
        }

        /// <summary>
        /// TimTunggu adds 1 to this value. For example, 19 becomes 20, while 20 becomes 21, which
        /// exceeds the limit and is shown as 20.
        /// </summary>
        public int nomor_soal
        {
            get;
            set;
        }

        /// <summary>
        /// TimTunggu branches on 1 and 0. A missing key also reads as 0 and so takes the 0 path.
        /// </summary>
        public int status_masuk_tim
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Returns a shuffled copy of an int array by pairing each value with a random key and sorting
    /// on the keys.
    /// </summary>
    static class RandomIntArrayTools
    {
        /// <summary>
        /// One generator shared by every call, so calls made in quick succession draw from one
        /// sequence rather than each seeding a new Random.
        /// </summary>
        static Random _random = new Random();

        /// <summary>
        /// The input array is left untouched and a new array of the same length is returned. An
        /// empty array gives an empty result, and a null array throws when the first foreach reads
        /// it.
        /// </summary>
        public static int[] RandomizeInts(int[] arr)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            // Add all values from array
            // Add new random int each time
            foreach (int s in arr)
            {
                // Random.Next() returns a non-negative int below int.MaxValue. Equal keys can
                // occur, and LINQ's orderby is a stable sort, so tied values keep their input
                // order.
                list.Add(new KeyValuePair<int, int>(_random.Next(), s));
            }

            // Sort the list by the random number
            var sorted = from item in list
                         orderby item.Key
                         select item;

            // Allocate new int array
            int[] result = new int[arr.Length];

            // Copy values to array
            int index = 0;
            // The query is evaluated here and yields exactly arr.Length items, so index never runs
            // past the end. Example: input {10, 20, 30} with keys 7, 3, 5 sorts to keys 3, 5, 7
            // and gives {20, 30, 10}.
            foreach (KeyValuePair<int, int> pair in sorted)
            {
                result[index] = pair.Value;
                index++;
            }

            // Return copied array
            return result;
        }
    }

    /// <summary>
    /// Every field is a string, including tanggal_lahir and kode_pos, and nothing here checks
    /// format or length.
    /// </summary>
    class DataUserMbr {
        public string email
        {
            get;
            set;
        }

        public string password
        {
            get;
            set;
        }

        public string pin
        {
            get;
            set;
        }

        public string nik
        {
            get;
            set;
        }

        public string nama_depan
        {
            get;
            set;
        }

        public string nama_belakang
        {
            get;
            set;
        }

        public string kota_lahir
        {
            get;
            set;
        }

        public string tanggal_lahir
        {
            get;
            set;
        }

        public string jenis_kelamin
        {
            get;
            set;
        }

        public string alamat_ktp
        {
            get;
            set;
        }

        public string kota
        {
            get;
            set;
        }

        public string provinsi
        {
            get;
            set;
        }

        public string kode_pos
        {
            get;
            set;
        }

        public string no_telepon
        {
            get;
            set;
        }
}

    class UpdateMember
    {
        public string cek_update
        {
            get;
            set;
        }

        public string keterangan
        {
            get;
            set;
        }
    }

    /// <summary>
    /// TimTunggu reads timer and treats only 1 as the closing case. Any other value, including 0
    /// from a missing key, lets the user rejoin.
    /// </summary>
    class ambilTimmer
    {
        public int timer
        {
            get;
            set;
        }
    }

	
}
