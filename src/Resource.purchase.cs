// Resource ids of the box purchase and payment confirmation screens.
namespace RalriRa
{
	public partial class Resource
	{
		public partial class Layout
		{
			public const int DialogPembeliDus = 2131720001;
			public const int KonfirmasiPembelian_CrewMemberProfil_Date = 2131720002;
			public const int KonfirmasiPembelian_CrewMemberProfile = 2131720003;
			public const int KonfirmasiPembelian_CrewMemberlay_dus = 2131720004;
			public const int Pembelian_dus = 2131720005;
			public const int RecyclerView_KonfirmasiPembelian_CrewMemberItem = 2131720006;
			public const int item_konfirmasipembelian_dus = 2131720007;
			public const int item_nota_dus = 2131720008;
			public const int pembelian_dus = 2131720009;
		}

		public partial class Id
		{
			public const int KonfirmasiPembelian_CrewMemberRecyclerView = 2131720010;
			public const int KonfirmasiPembelian_alamat = 2131720011;
			public const int KonfirmasiPembelian_btnAmbilFoto = 2131720012;
			public const int KonfirmasiPembelian_btnBrowse = 2131720013;
			public const int KonfirmasiPembelian_jenispengiriman = 2131720014;
			public const int KonfirmasiPembelian_kodepos = 2131720015;
			public const int KonfirmasiPembelian_kota = 2131720016;
			public const int KonfirmasiPembelian_kurir = 2131720017;
			public const int KonfirmasiPembelian_layout_discount = 2131720018;
			public const int KonfirmasiPembelian_layout_hargaawal = 2131720019;
			public const int KonfirmasiPembelian_nama = 2131720020;
			public const int KonfirmasiPembelian_noTelepon = 2131720021;
			public const int KonfirmasiPembelian_no_nota = 2131720022;
			public const int KonfirmasiPembelian_ongkir = 2131720023;
			public const int KonfirmasiPembelian_ongkir_sepatu = 2131720024;
			public const int KonfirmasiPembelian_provinsi = 2131720025;
			public const int KonfirmasiPembelian_tempatbukti = 2131720026;
			public const int KonfirmasiPembelian_text_discount = 2131720027;
			public const int KonfirmasiPembelian_total_harga = 2131720028;
			public const int KonfirmasiPembelian_total_harga1 = 2131720029;
			public const int KonfirmasiPembelian_total_hargaawal = 2131720030;
			public const int KonfirmasiPembelian_total_pembayaran1 = 2131720031;
			public const int KonfirmasiPembelian_total_pembayaran2 = 2131720032;
			public const int KonfirmasiPembelian_upload_teks = 2131720033;
			public const int KonfirmasiPembelian_voucher = 2131720034;
			public const int Konfirmasi_Pembelian_Bukti_Transfer = 2131720035;
			public const int Konfirmasi_Pembelian_Total_Harga = 2131720036;
			public const int TampilanSpecial_alamatFoto = 2131720037;
			public const int TampilanSpecial_btn_upload = 2131720038;
			public const int TampilanSpecial_image_bukti = 2131720039;
			public const int TampilanSpecial_layout_discount_image = 2131720040;
			public const int btnKurang = 2131720041;
			public const int btnTambah = 2131720042;
			public const int btnUpload2 = 2131720043;
			public const int btnbatal = 2131720044;
			public const int btnbeli = 2131720045;
			public const int imgview3 = 2131720046;
			public const int konfirmasiItem_batas = 2131720047;
			public const int konfirmasiItem_discount = 2131720048;
			public const int konfirmasiItem_keterangan = 2131720049;
			public const int konfirmasiItem_kotakAtas = 2131720050;
			public const int konfirmasiItem_nota = 2131720051;
			public const int konfirmasiItem_photo = 2131720052;
			public const int konfirmasiItem_photoDiskon = 2131720053;
			public const int konfirmasiItem_tanggal = 2131720054;
			public const int konfirmasiItem_total = 2131720055;
			public const int konfirmasiLine_assort = 2131720056;
			public const int konfirmasiLine_harga = 2131720057;
			public const int konfirmasiLine_jumlah = 2131720058;
			public const int konfirmasiLine_nama = 2131720059;
			public const int konfirmasiLine_photo = 2131720060;
			public const int konfirmasiLine_status = 2131720061;
			public const int konfirmasiLine_ukuran = 2131720062;
			public const int konfirmasiLine_warna = 2131720063;
			public const int konfirmasiPembelian_alamat = 2131720064;
			public const int konfirmasiPembelian_jenisPengiriman = 2131720065;
			public const int konfirmasiPembelian_jumlahsepatu = 2131720066;
			public const int konfirmasiPembelian_kodepos = 2131720067;
			public const int konfirmasiPembelian_kota = 2131720068;
			public const int konfirmasiPembelian_kurir = 2131720069;
			public const int konfirmasiPembelian_nama = 2131720070;
			public const int konfirmasiPembelian_noHp = 2131720071;
			public const int konfirmasiPembelian_nota = 2131720072;
			public const int konfirmasiPembelian_ongkoskirim = 2131720073;
			public const int konfirmasiPembelian_provinsi = 2131720074;
			public const int konfirmasiPembelian_totalharga = 2131720075;
			public const int konfirmasiPembelian_totalharga0 = 2131720076;
			public const int konfirmasiPembelian_totalharga1 = 2131720077;
			public const int konfirmasiPembelian_voucher = 2131720078;
			public const int list_konfirmasiPembelian_akun = 2131720079;
			public const int pembelianDus_hargaBayar = 2131720080;
			public const int pembelianDus_hargaDiskon1 = 2131720081;
			public const int pembelianDus_hargaDiskon2 = 2131720082;
			public const int pembelianDus_hargaTotal = 2131720083;
			public const int pembelianDus_jumlah = 2131720084;
			public const int pembelianDus_nama = 2131720085;
			public const int pembelianDus_ukuran = 2131720086;
			public const int pembelianDus_warna = 2131720087;
			public const int recyclerView = 2131720088;
			public const int teks_hak_akses2 = 2131720089;
			public const int tvAlamatFoto2 = 2131720090;
			public const int txtAssortment = 2131720091;
			public const int wwww = 2131720092;
		}
	}
}
