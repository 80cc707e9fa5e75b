// Resource ids of the catalogue, product detail, cart and serial-number screens.
namespace RalriRa
{
	public partial class Resource
	{
		public partial class Layout
		{
			public const int BeliRecycleView = 2131710001;
			public const int CrewMemberItemView = 2131710002;
			public const int CrewMemberPage = 2131710003;
			public const int Detail2x = 2131710004;
			public const int dialog_pesanBeli = 2131710005;
			public const int DialogNointernet = 2131710006;
			public const int FotoViewKeranjangDus = 2131710007;
			public const int KeranjangMemberListItem = 2131710008;
			public const int PilihJenisPembelian = 2131710009;
		}

		public partial class Id
		{
			public const int btn_jumlah_kurang = 2131710010;
			public const int btn_jumlah_tambah = 2131710011;
			public const int btnDaftarKupon = 2131710012;
			public const int btnDialogBeliCancel = 2131710013;
			public const int btnDialogBeliOk = 2131710014;
			public const int btnKeranjangGrosir = 2131710015;
			public const int btnRetry = 2131710016;
			public const int buttonCrewMemberBeli = 2131710017;
			public const int buttonMin = 2131710018;
			public const int buttonNo = 2131710019;
			public const int buttonPlus = 2131710020;
			public const int buttonYes = 2131710021;
			public const int CrewMemberDetailBiography = 2131710022;
			public const int CrewMemberDetailIdProduk = 2131710023;
			public const int CrewMemberDetailLastDutyStationName = 2131710024;
			public const int CrewMemberDetailName = 2131710025;
			public const int CrewMemberDetailPosition = 2131710026;
			public const int CrewMemberDetailPosting = 2131710027;
			public const int CrewMemberDetailRank = 2131710028;
			public const int CrewMemberDetailSpecies = 2131710029;
			public const int editText1 = 2131710030;
			public const int macaw = 2131710031;
			public const int mip_macaw = 2131710032;
			public const int spinner1 = 2131710033;
			public const int spinnerUkuran = 2131710034;
			public const int spinnerWarna = 2131710035;
			public const int spnUkuran = 2131710036;
			public const int spnWarna = 2131710037;
			public const int textViewCrewMemberBiography = 2131710038;
			public const int textViewCrewMemberHarga = 2131710039;
			public const int textViewCrewMemberName = 2131710040;
			public const int textViewCrewMemberPosition = 2131710041;
			public const int textViewCrewMemberPostingDate = 2131710042;
			public const int textViewCrewMemberRank = 2131710043;
			public const int textViewCrewMemberSpecies = 2131710044;
			public const int textViewDilihat = 2131710045;
			public const int textViewJumlah = 2131710046;
			public const int txtKupon = 2131710047;
		}

		public partial class Drawable
		{
			public const int candle = 2131710048;
			public const int cart_ic = 2131710049;
			public const int lanronoselectsliderimage = 2131710050;
			public const int lanronounselectsliderimage = 2131710051;
			public const int slider_selected = 2131710052;
			public const int slider_unselected = 2131710053;
			public const int star_grey = 2131710054;
			public const int star_pink = 2131710055;
			public const int starhalf = 2131710056;
		}
	}
}
