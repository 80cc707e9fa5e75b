/*
 * Fetches shop data from a remote PHP API with HTTP GET requests and turns the JSON replies into
 * lists of plain data classes using Newtonsoft.Json. Two static classes each build a URL by
 * appending caller arguments to a fixed endpoint path. Each passes the URL to its own private
 * fetch helper and deserializes the text that comes back. The two helpers behave differently on
 * failure: the cart one rethrows, while the gallery one returns a built-in JSON array of three
 * placeholder items. The remaining classes are property bags whose names match JSON keys, and
 * nearly every value, including prices and counts, is held as a string.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace RalriRa
{
    /// <summary>
    /// Static entry point for the cart list. It has one public method and a private fetch helper
    /// that is separate from the helper in CrewManifest, so changes to one helper do not affect the
    /// other.
    /// </summary>
    public class Keranjang_isi_list
    {
        /// <summary>
        /// Awaits the raw body from FetchUserAsync, then lets Json.NET map each JSON object onto a
        /// Keranjang_isi_list_member. A reply that is not a JSON array makes DeserializeObject
        /// throw inside this method.
        /// </summary>
        public static async Task<List<Keranjang_isi_list_member>> Ambil_Data_Keranjang(string username)
        {
            // The username is appended raw as the last path segment and is not escaped. A value
            // containing '/' or '?' changes the path the server sees.
            // An empty response body deserializes to null rather than an empty list, so callers
            // must allow for null.
            return JsonConvert.DeserializeObject<List<Keranjang_isi_list_member>>(await FetchUserAsync("https://www.shoestore.example/api_2/api.php/ambil_keranjang/tb_pesantmpbr/" + username));
        }

        /// <summary>
        /// Any failure, including DNS errors, timeouts or a non-success HTTP status (which makes
        /// GetResponseAsync throw a WebException), reaches the caller.
        /// </summary>
        private static async Task<string> FetchUserAsync(string url)
        {
            // Create an HTTP web request using the URL:
            try
            { 
                // A new request is built for every call. No cookies or timeout are set beyond
                // the defaults.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // The content type is only a header here, because a GET request sends no body.
                // Setting Method makes the verb explicit rather than relying on the default.
                request.ContentType = "application/json";
                request.Method = "GET";

                // Send the request to the server and wait for the response:
                using (WebResponse response = await request.GetResponseAsync())
                {
                    // Get a stream representation of the HTTP web response:
                    using (System.IO.Stream stream = response.GetResponseStream())
                    {
                        // The reader's default encoding is UTF-8, switched by a byte-order mark if
                        // one is present. The charset in the response headers is not consulted.
                        using (var reader = new System.IO.StreamReader(stream))
                        {
                            // The whole body is read into one string before returning. The nested
                            // using blocks dispose the reader, the stream and the response in that
                            // order, even when the return leaves early.
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch { throw; }
        }

    }

    /// <summary>
    /// Gallery queries. Each of the five public methods appends its arguments under a different
    /// galeri endpoint and deserializes the reply as a list of CrewMember. Because the private
    /// FetchUserAsync swallows every error and returns placeholder JSON, these methods complete
    /// normally even when the network is down.
    /// </summary>
    public class CrewManifest
    {
        public static async Task<List<CrewMember>> GetAllCrewAsync(string kategori)
        {
            // kategori is concatenated unescaped as the final path segment, so a value containing
            // '/' adds extra segments. A null kategori concatenates as an empty string and leaves
            // the path ending in "galeri/".
            return JsonConvert.DeserializeObject<List<CrewMember>>(await FetchUserAsync("https://www.shoestore.example/api_2/api.php/ambil_galeri/galeri/" + kategori));
        }
        public static async Task<List<CrewMember>> GetAllCrewAsyncRinci(string kategori, string sesuatu, string urutan)
        {
            // Segments are joined in the order kategori, sesuatu, urutan. For example, ("a", "b",
            // "c") produces ".../ambil_galeri_rinci/galeri/a/b/c". An empty middle argument yields
            // "a//c", which the server receives as written.
            return JsonConvert.DeserializeObject<List<CrewMember>>(await FetchUserAsync("https://www.shoestore.example/api_2/api.php/ambil_galeri_rinci/galeri/" + kategori+"/"+sesuatu+"/"+urutan));
        }
        public static async Task<List<CrewMember>> GetAllCrewAsyncRinciNoSpace(string kategori, string urutan)
        {
            // Same as the detailed query but without the middle segment, so ("a", "c") gives
            // ".../ambil_galeri_rinci_no_space/galeri/a/c".
            return JsonConvert.DeserializeObject<List<CrewMember>>(await FetchUserAsync("https://www.shoestore.example/api_2/api.php/ambil_galeri_rinci_no_space/galeri/" + kategori + "/" + urutan));
        }

        public static async Task<List<CrewMember>> AmbilSepatu_by_idProduk(string id_produk)
        {
            // Even a lookup by a single product id comes back as a list. Callers take the element
            // they need, and the list may hold zero or several rows.
            return JsonConvert.DeserializeObject<List<CrewMember>>(await FetchUserAsync("https://www.shoestore.example/api_2/api.php/AmbilSepatu_by_idProduk/galeri/" + id_produk));
        }
        public static async Task<List<CrewMember>> AmbilSepatuRandom(int banyakAmbil)
        {
            // The integer is turned into text by string concatenation. For example, 6 becomes
            // ".../ambil_random_sepatu/galeri/6", and a negative count such as -3 is sent as "-3"
            // without any check.
            return JsonConvert.DeserializeObject<List<CrewMember>>(await FetchUserAsync("https://www.shoestore.example/api_2/api.php/ambil_random_sepatu/galeri/" + banyakAmbil));
        }
        /// <summary>
        /// Unlike the cart helper, the catch here returns a JSON array of three CrewMember-shaped
        /// entries instead of throwing. The entries use single quotes, which Json.NET accepts. The
        /// first entry's nama holds the failed URL; the other two hold a fixed message; every entry
        /// has no 257 and harga "0". Callers can only tell this fallback from real data by those
        /// values.
        /// </summary>
        private static async Task<string> FetchUserAsync(string url)
        {
            // Create an HTTP web request using the URL:
            try
            {
                // WebRequest.Create sits inside the try, so a malformed URL is handled the same
                // way as a network error or a non-success HTTP status. All of them lead to the
                // placeholder reply.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "GET";

                // Send the request to the server and wait for the response:
                using (WebResponse response = await request.GetResponseAsync())
                {
                    // Get a stream representation of the HTTP web response:
                    using (System.IO.Stream stream = response.GetResponseStream())
                    {
                        using (var reader = new System.IO.StreamReader(stream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch { return "[{'no':257,'nama':'" + url + "','uk':'','fotou':'257 - u.jpg','bahan':'Silahkan coba lagi','poin':'','harga':'0','wrn':'','warna1':'','warna2':'','warna3':'','warna4':'','warna5':'','warna6':'','warna7':'','warna8':'','warna9':''},{'no':257,'nama':'Gagal terhubung ke server','uk':'','fotou':'257 - u.jpg','bahan':'Silahkan coba lagi','poin':'','harga':'0','wrn':'','warna1':'','warna2':'','warna3':'','warna4':'','warna5':'','warna6':'','warna7':'','warna8':'','warna9':''},{'no':257,'nama':'Gagal terhubung ke server','uk':'','fotou':'257 - u.jpg','bahan':'Silahkan coba lagi','poin':'','harga':'0','wrn':'','warna1':'','warna2':'','warna3':'','warna4':'','warna5':'','warna6':'','warna7':'','warna8':'','warna9':''}]"; }
        }

    }

    /// <summary>
    /// Price breakdown for an assortment. The fields hold a total, two discount steps each followed
    /// by the price after that step, and the final amount due. All of them are strings, so any
    /// arithmetic needs parsing first. JSON keys missing from a reply leave their property null.
    /// </summary>
    public class Ambil_Harga_Assortment
    {
        public string nama { get; set; }
        public string hargaTotalSepatu { get; set; }
        public string diskonPertama { get; set; }
        public string hargaSetelahDiskonPertama { get; set; }
        public string diskonKedua { get; set; }
        public string hargaSetelahDiskonKedua { get; set; }
        public string hargaHarusBayar { get; set; }
        /// <summary>
        /// warna1 to warna9 give nine fixed colour slots. Unused slots come back empty or null,
        /// depending on the reply.
        /// </summary>
        public string warna1 { get; set; }
        public string warna2 { get; set; }
        public string warna3 { get; set; }
        public string warna4 { get; set; }
        public string warna5 { get; set; }
        public string warna6 { get; set; }
        public string warna7 { get; set; }
        public string warna8 { get; set; }
        public string warna9 { get; set; }
        public string status { get; set; }
        public string keterangan { get; set; }
    }
    /// <summary>
    /// Carries every property of Ambil_Harga_Assortment plus id, macam_ukuran, ukuran and jumlah. A
    /// reply for either shape can therefore be deserialized into this one without losing fields.
    /// </summary>
    public class Ambil_Data_Assortment
    {
        public string id { get; set; }
        public string nama { get; set; }
        public string macam_ukuran { get; set; }
        public string ukuran { get; set; }
        public string jumlah { get; set; }
        public string hargaTotalSepatu { get; set; }
        public string diskonPertama { get; set; }
        public string hargaSetelahDiskonPertama { get; set; }
        public string diskonKedua { get; set; }
        public string hargaSetelahDiskonKedua { get; set; }
        public string hargaHarusBayar { get; set; }
        public string warna1 { get; set; }
        public string warna2 { get; set; }
        public string warna3 { get; set; }
        public string warna4 { get; set; }
        public string warna5 { get; set; }
        public string warna6 { get; set; }
        public string warna7 { get; set; }
        public string warna8 { get; set; }
        public string warna9 { get; set; }
        public string status { get; set; }
        public string keterangan { get; set; }
    }
    /// <summary>
    /// Five string fields. Json.NET matches keys to property names case-insensitively by default,
    /// so a key that differs only in letter case still fills the property.
    /// </summary>
    public class Ambil_Nama_Sepatu_Assortment
    {
        public string id_sepatu { get; set; }
        public string nama { get; set; }
        public string fotou { get; set; }
        public string status { get; set; }
        public string keterangan { get; set; }
    }

/// <summary>
/// Identical to Ambil_Nota_CrewMember except for the extra jumlahAssort property. Deserializing a
/// reply without that key leaves it null.
/// </summary>
public class Ambil_Nota_CrewMember_dus
{
    /// <summary>
    /// no is declared as a string. Json.NET converts a numeric JSON value into its text form when
    /// filling it.
    /// </summary>
    public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string warna { get; set; }
        public string ukuran { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string jumlahAssort { get; set; }
        public string jumlah { get; set; }
        public string status_spt { get; set; }
        public string bukti { get; set; }
        public string statusPembayaran { get; set; }
        public string urlFoto { get; set; }

    }

    /// <summary>
    /// Holds one line of an order note. The date, price, shipping cost and quantity are kept as
    /// strings exactly as the server sent them.
    /// </summary>
    public class Ambil_Nota_CrewMember
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string warna { get; set; }
        public string ukuran { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string jumlah { get; set; }
        public string status_spt { get; set; }
        public string bukti { get; set; }
        public string statusPembayaran { get; set; }
        public string urlFoto { get; set; }

    }

    /// <summary>
    /// Property set used for purchase transactions. It has no statusPembayaran, but it adds
    /// keterangan and lampiran, which the confirmation and status classes lack.
    /// </summary>
    public class TransaksiPembelian_CrewMember
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string status_spt { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string kurir { get; set; }
        public string noResi { get; set; }
        public string vocer { get; set; }
        public string namaPenerima { get; set; }
        public string alamatPenerima { get; set; }
        public string kota { get; set; }
        public string provinsi { get; set; }
        public string kodePos { get; set; }
        public string noHp { get; set; }
        public string banyakSepatu { get; set; }
        public string jenisPengiriman { get; set; }
        public string bukti { get; set; }
        public string urlFoto { get; set; }
        public string keterangan { get; set; }
        public string lampiran { get; set; }
    }

    /// <summary>
    /// Has exactly the same properties as TransaksiPembelian_CrewMember, so the same JSON fills
    /// either class identically.
    /// </summary>
    public class TransaksiPembelian_CrewMember_dus
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string status_spt { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string kurir { get; set; }
        public string noResi { get; set; }
        public string vocer { get; set; }
        public string namaPenerima { get; set; }
        public string alamatPenerima { get; set; }
        public string kota { get; set; }
        public string provinsi { get; set; }
        public string kodePos { get; set; }
        public string noHp { get; set; }
        public string banyakSepatu { get; set; }
        public string jenisPengiriman { get; set; }
        public string bukti { get; set; }
        public string urlFoto { get; set; }
        public string keterangan { get; set; }
        public string lampiran { get; set; }
    }

    /// <summary>
    /// Its properties match StatusPembelian_CrewMember one for one, which means a reply shaped for
    /// one deserializes cleanly into the other.
    /// </summary>
    public class KonfirmasiPembelian_CrewMember
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string status_spt { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string kurir { get; set; }
        public string noResi { get; set; }
        public string vocer { get; set; }
        public string statusPembayaran { get; set; }
        public string namaPenerima { get; set; }
        public string alamatPenerima { get; set; }
        public string kota { get; set; }
        public string provinsi { get; set; }
        public string kodePos { get; set; }
        public string noHp { get; set; }
        public string banyakSepatu { get; set; }
        public string jenisPengiriman { get; set; }
        public string bukti { get; set; }
        public string urlFoto { get; set; }
    }

    /// <summary>
    /// Same as KonfirmasiPembelian_CrewMember except that the price property is hrg instead of
    /// harga.
    /// </summary>
    public class KonfirmasiPembelian_CrewMember_dus
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string status_spt { get; set; }
        /// <summary>
        /// Because this property is named hrg, a JSON key "harga" does not fill it and it stays
        /// null. The server must send "hrg" for this class to receive the price.
        /// </summary>
        public string hrg { get; set; }
        public string ongkir { get; set; }
        public string kurir { get; set; }
        public string noResi { get; set; }
        public string vocer { get; set; }
        public string statusPembayaran { get; set; }
        public string namaPenerima { get; set; }
        public string alamatPenerima { get; set; }
        public string kota { get; set; }
        public string provinsi { get; set; }
        public string kodePos { get; set; }
        public string noHp { get; set; }
        public string banyakSepatu { get; set; }
        public string jenisPengiriman { get; set; }
        public string bukti { get; set; }
        public string urlFoto { get; set; }
    }

    /// <summary>
    /// Adds statusPembayaran to the transaction shape and leaves out keterangan and lampiran.
    /// </summary>
    public class StatusPembelian_CrewMember
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string status_spt { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string kurir { get; set; }
        public string noResi { get; set; }
        public string vocer { get; set; }
        public string statusPembayaran { get; set; }
        public string namaPenerima { get; set; }
        public string alamatPenerima { get; set; }
        public string kota { get; set; }
        public string provinsi { get; set; }
        public string kodePos { get; set; }
        public string noHp { get; set; }
        public string banyakSepatu { get; set; }
        public string jenisPengiriman { get; set; }
        public string bukti { get; set; }
        public string urlFoto { get; set; }
    }

    /// <summary>
    /// Has exactly the same properties as StatusPembelian_CrewMember.
    /// </summary>
    public class StatusPembelian_CrewMember_dus
    {
        public string no { get; set; }
        public string id_pesan { get; set; }
        public string kodea { get; set; }
        public string tgl { get; set; }
        public string username { get; set; }
        public string namaitem { get; set; }
        public string status_spt { get; set; }
        public string harga { get; set; }
        public string ongkir { get; set; }
        public string kurir { get; set; }
        public string noResi { get; set; }
        public string vocer { get; set; }
        public string statusPembayaran { get; set; }
        public string namaPenerima { get; set; }
        public string alamatPenerima { get; set; }
        public string kota { get; set; }
        public string provinsi { get; set; }
        public string kodePos { get; set; }
        public string noHp { get; set; }
        public string banyakSepatu { get; set; }
        public string jenisPengiriman { get; set; }
        public string bukti { get; set; }
        public string urlFoto { get; set; }
    }

    /// <summary>
    /// Target type for every CrewManifest query and for the placeholder entries. In the fallback
    /// JSON, the numeric no 257 is turned into the string "257".
    /// </summary>
    public class CrewMember
    {
        /// <summary>
        /// The only non-string property in this class. No endpoint key or fallback entry shown sets
        /// it, so it keeps its default of 0 unless code assigns it after deserialization.
        /// </summary>
        public int PhotoResourceId { get; set; }
        public string no { get; set; }
        public string nama { get; set; }
        public string uk { get; set; }
        public string fotou { get; set; }
        public string bahan { get; set; }
        public string poin { get; set; }
        public string harga { get; set; }
        /// <summary>
        /// wrn sits next to the nine fixed warna slots. Like the slots, it is filled with an empty
        /// string in the placeholder entries.
        /// </summary>
        public string wrn { get; set; }
        public string warna1 { get; set; }
        public string warna2 { get; set; }
        public string warna3 { get; set; }
        public string warna4 { get; set; }
        public string warna5 { get; set; }
        public string warna6 { get; set; }
        public string warna7 { get; set; }
        public string warna8 { get; set; }
        public string warna9 { get; set; }
    }
    /// <summary>
    /// Holds the colour-related subset of CrewMember: wrn, fotou and the nine warna slots.
    /// Deserializing a full CrewMember reply into this class ignores the other keys.
    /// </summary>
    public class CrewMemberWarna
    {
        public string wrn { get; set; }
        public string fotou { get; set; }
        public string warna1 { get; set; }
        public string warna2 { get; set; }
        public string warna3 { get; set; }
        public string warna4 { get; set; }
        public string warna5 { get; set; }
        public string warna6 { get; set; }
        public string warna7 { get; set; }
        public string warna8 { get; set; }
        public string warna9 { get; set; }
    }
}
