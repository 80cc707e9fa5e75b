// Resource ids of the BidBalang game (BidBalang, Bidbalang_tunggu, BidbalangService, BidBalangTutup, BidbalangTotalLebih).
namespace RalriRa
{
	public partial class Resource
	{
		public partial class Layout
		{
			public const int Bidbalang = 2131740001;
			public const int bid_soal = 2131740002;
			public const int InternetPopup = 2131740003;
			public const int bidbalangtunggu = 2131740004;
			public const int lyt__bidbalang_tutup = 2131740005;
			public const int lyt__bidbalang_total_lebih = 2131740006;
		}
		public partial class Id
		{
			public const int tv_bid1 = 2131741001;
			public const int tv_bid2 = 2131741002;
			public const int tv_bid3 = 2131741003;
			public const int tv_bid4 = 2131741004;
			public const int tv_bid5 = 2131741005;
			public const int tvRank1 = 2131741006;
			public const int tvRank2 = 2131741007;
			public const int tvRank3 = 2131741008;
			public const int tvRankKu = 2131741009;
			public const int tvPoinKu = 2131741010;
			public const int tvJudul = 2131741011;
			public const int tvHadiah = 2131741012;
			public const int btnBenar = 2131741013;
			public const int btnHapus = 2131741014;
			public const int input_jawab = 2131741015;
			public const int tv_token = 2131741016;
			public const int radioGroupCheckerBox = 2131741017;
			public const int rdo_booster1 = 2131741018;
			public const int rdo_booster2 = 2131741019;
			public const int rdo_booster3 = 2131741020;
			public const int rdo_booster4 = 2131741021;
			public const int rdo_booster5 = 2131741022;
			public const int dialogok = 2131741023;
			public const int judul = 2131741024;
			public const int subJudul = 2131741025;
			public const int info1 = 2131741026;
			public const int info2 = 2131741027;
			public const int info3 = 2131741028;
			public const int info4 = 2131741029;
			public const int imageInfo = 2131741030;
			public const int buttonMainLagi = 2131741031;
			public const int buttonHalamanUtama = 2131741032;
		}
		public partial class Drawable
		{
			public const int btn_bid_primary = 2131744001;
			public const int btn_bid_secondary = 2131744002;
			public const int Notifikasi = 2131744003;
		}
	}
}
