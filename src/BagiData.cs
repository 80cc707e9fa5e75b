using System.Collections.Generic;

namespace RalriRa
{
	/// <summary>
	/// The order lists of the purchase history pages, kept so the detail screens can read the
	/// order at the "index" they are given. Histori_pembelian_main replaces them after every fetch.
	/// </summary>
	static class BagiData
	{
		public static List<StatusPembelian_CrewMember> CrewManifest { get; set; }
	}

	static class BagiData_dus
	{
		public static List<StatusPembelian_CrewMember_dus> CrewManifest { get; set; }
	}

	static class BagiData3
	{
		public static List<TransaksiPembelian_CrewMember> CrewManifest { get; set; }
	}

	static class BagiData3_dus
	{
		public static List<TransaksiPembelian_CrewMember_dus> CrewManifest { get; set; }
	}

	static class BagiDataAmbilNotaTP_dus
	{
		public static List<Ambil_Nota_CrewMember_dus> AmbilNota_transaksiPembelian { get; set; }
	}
}
