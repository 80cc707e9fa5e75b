/*
 * Holds one cart item with every field, price and quantity included, as a string that the cart
 * adapter parses when binding.
 */
namespace RalriRa
{
	public class Keranjang_isi_list_member
	{
		public string id_pesan { get; set; }
		public string namaitem { get; set; }
		public string warna { get; set; }
		public string ukuran { get; set; }
		public string harga { get; set; }
		public string jumlah { get; set; }
		public string urlFoto { get; set; }
	}
}
