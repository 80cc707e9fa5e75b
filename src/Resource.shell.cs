// Resource ids of the app shell (launcher, main menu and drawer pages, dialogs, services, leftovers).
namespace RalriRa
{
	public partial class Resource
	{
		public partial class Layout
		{
			public const int layoutDrawer = 2131700001;
			public const int gridview = 2131700002;
			public const int CustomPopupBantuan = 2131700003;
			public const int CustomPopupLogout = 2131700004;
			public const int CustomKoneksiPutus = 2131700005;
			public const int CustomPopupOpsi = 2131700006;
			public const int CustomKonfirmasiTimer = 2131700007;
			public const int CustomKonfirmasiBid = 2131700008;
			public const int CustomKonfirmasiBid2 = 2131700009;
			public const int CustomCekNotifTransaksi = 2131700010;
			public const int Loading = 2131700011;
			public const int InternetMatiLayout = 2131700012;
			public const int tamago = 2131700013;
			public const int second_main = 2131700014;
			public const int Sessions = 2131700015;
			public const int Speakers = 2131700016;
			public const int FragmentWhatsOn = 2131700017;
			public const int CrewList_frame_layout = 2131700018;
			public const int planet_beranda = 2131700019;
			public const int planet_bidbalang = 2131700020;
			public const int planet_snhokki = 2131700021;
			public const int planet_tim = 2131700022;
			public const int planet_transaksi = 2131700023;
			public const int planet_logout = 2131700024;
			public const int planet_redeem = 2131700025;
			public const int planet_tab = 2131700026;
		}
		public partial class Id
		{
			public const int grid_txt = 2131701001;
			public const int grid_image = 2131701002;
			public const int btnLogoutYakin = 2131701003;
			public const int btnLogoutTidak = 2131701004;
			public const int btn_exit = 2131701005;
			public const int btnSetujuBid = 2131701006;
			public const int btnBatalBid = 2131701007;
			public const int rdoGroupPaketBid = 2131701008;
			public const int cbxBarangSediaNew = 2131701009;
			public const int cbxSetuju = 2131701010;
			public const int txtNotifTransaksi = 2131701011;
			public const int btnTutup = 2131701012;
			public const int btnBuka = 2131701013;
			public const int txtjudul = 2131701014;
			public const int txtsubjudul = 2131701015;
			public const int txtinfo1 = 2131701016;
			public const int txtinfo2 = 2131701017;
			public const int txtinfo3 = 2131701018;
			public const int txtinfo4 = 2131701019;
			public const int txtinfo5 = 2131701020;
			public const int btn_batal = 2131701021;
			public const int tamagoWeb = 2131701022;
			public const int home_name = 2131701023;
			public const int home_image = 2131701024;
			public const int etSesuatu = 2131701025;
			public const int btnCari = 2131701026;
			public const int crewmembers_recycler_view = 2131701027;
			public const int action_keranjang = 2131701028;
			public const int action_Bantuan = 2131701029;
			public const int txtJudulHalaman = 2131701030;
			public const int btnNotifTransaksi = 2131701031;
			public const int btnMainBidbalang = 2131701032;
			public const int btnInputSN = 2131701033;
			public const int btnScannerVR = 2131701034;
			public const int btnBeliTimer = 2131701035;
			public const int btnLogout = 2131701036;
			public const int btnNotifBidbalang = 2131701037;
			public const int frameTab = 2131701038;
			public const int btnToko = 2131701039;
			public const int btnKeranjang = 2131701040;
			public const int btnSecond = 2131701041;
		}
		public partial class Array
		{
			public const int planets_array = 2131702001;
			public const int image_array = 2131702002;
		}
		public partial class String
		{
			public const int navigation_drawer_open = 2131703001;
			public const int navigation_drawer_close = 2131703002;
			public const int welcome_name = 2131703003;
			public const int welcome_name_white = 2131703004;
		}
		public partial class Drawable
		{
			public const int drawer_shadow = 2131704001;
			public const int num2 = 2131704002;
			public const int ic_launcher2 = 2131704003;
			public const int logo = 2131704004;
			public const int ic_push_notification = 2131704005;
			public const int sessions_image_home = 2131704006;
			public const int speakers_image_home = 2131704007;
			public const int whatsOn_image_home = 2131704008;
		}
		public partial class Mipmap
		{
			public const int Lanrono = 2131705001;
		}
	}
}
