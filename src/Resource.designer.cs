#pragma warning disable 1591

namespace RalriRa
{
	/// <summary>
	///  Class for accessing all resources.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::AndroidHUD.Resource.Attribute.ahBarColor = global::RalriRa.Resource.Attribute.ahBarColor;
			global::AndroidHUD.Resource.Attribute.ahBarLength = global::RalriRa.Resource.Attribute.ahBarLength;
			global::AndroidHUD.Resource.Attribute.ahBarWidth = global::RalriRa.Resource.Attribute.ahBarWidth;
			global::AndroidHUD.Resource.Attribute.ahCircleColor = global::RalriRa.Resource.Attribute.ahCircleColor;
			global::AndroidHUD.Resource.Attribute.ahDelayMillis = global::RalriRa.Resource.Attribute.ahDelayMillis;
			global::AndroidHUD.Resource.Attribute.ahRadius = global::RalriRa.Resource.Attribute.ahRadius;
			global::AndroidHUD.Resource.Attribute.ahRimColor = global::RalriRa.Resource.Attribute.ahRimColor;
			global::AndroidHUD.Resource.Attribute.ahRimWidth = global::RalriRa.Resource.Attribute.ahRimWidth;
			global::AndroidHUD.Resource.Attribute.ahSpinSpeed = global::RalriRa.Resource.Attribute.ahSpinSpeed;
			global::AndroidHUD.Resource.Attribute.ahText = global::RalriRa.Resource.Attribute.ahText;
			global::AndroidHUD.Resource.Attribute.ahTextColor = global::RalriRa.Resource.Attribute.ahTextColor;
			global::AndroidHUD.Resource.Attribute.ahTextSize = global::RalriRa.Resource.Attribute.ahTextSize;
			global::AndroidHUD.Resource.Drawable.ic_errorstatus = global::RalriRa.Resource.Drawable.ic_errorstatus;
			global::AndroidHUD.Resource.Drawable.ic_successstatus = global::RalriRa.Resource.Drawable.ic_successstatus;
			global::AndroidHUD.Resource.Drawable.roundedbg = global::RalriRa.Resource.Drawable.roundedbg;
			global::AndroidHUD.Resource.Drawable.roundedbgdark = global::RalriRa.Resource.Drawable.roundedbgdark;
			global::AndroidHUD.Resource.Id.loadingImage = global::RalriRa.Resource.Id.loadingImage;
			global::AndroidHUD.Resource.Id.loadingProgressBar = global::RalriRa.Resource.Id.loadingProgressBar;
			global::AndroidHUD.Resource.Id.loadingProgressWheel = global::RalriRa.Resource.Id.loadingProgressWheel;
			global::AndroidHUD.Resource.Id.textViewStatus = global::RalriRa.Resource.Id.textViewStatus;
			global::AndroidHUD.Resource.Layout.loading = global::RalriRa.Resource.Layout.loading;
			global::AndroidHUD.Resource.Layout.loadingimage = global::RalriRa.Resource.Layout.loadingimage;
			global::AndroidHUD.Resource.Layout.loadingprogress = global::RalriRa.Resource.Layout.loadingprogress;
			global::AndroidHUD.Resource.String.library_name = global::RalriRa.Resource.String.library_name;
			global::AndroidHUD.Resource.Styleable.ProgressWheel = global::RalriRa.Resource.Styleable.ProgressWheel;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarColor = global::RalriRa.Resource.Styleable.ProgressWheel_ahBarColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarLength = global::RalriRa.Resource.Styleable.ProgressWheel_ahBarLength;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarWidth = global::RalriRa.Resource.Styleable.ProgressWheel_ahBarWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahCircleColor = global::RalriRa.Resource.Styleable.ProgressWheel_ahCircleColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahDelayMillis = global::RalriRa.Resource.Styleable.ProgressWheel_ahDelayMillis;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRadius = global::RalriRa.Resource.Styleable.ProgressWheel_ahRadius;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimColor = global::RalriRa.Resource.Styleable.ProgressWheel_ahRimColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimWidth = global::RalriRa.Resource.Styleable.ProgressWheel_ahRimWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::RalriRa.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahText = global::RalriRa.Resource.Styleable.ProgressWheel_ahText;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextColor = global::RalriRa.Resource.Styleable.ProgressWheel_ahTextColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextSize = global::RalriRa.Resource.Styleable.ProgressWheel_ahTextSize;
			global::Macaw.UIComponents.Resource.String.ApplicationName = global::RalriRa.Resource.String.ApplicationName;
			global::Macaw.UIComponents.Resource.String.Hello = global::RalriRa.Resource.String.Hello;
			global::Syncfusion.Data.Resource.String.library_name = global::RalriRa.Resource.String.library_name;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Ascending = global::RalriRa.Resource.Drawable.Ascending;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Descending = global::RalriRa.Resource.Drawable.Descending;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Drag_and_Drop_Icon = global::RalriRa.Resource.Drawable.Drag_and_Drop_Icon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.DragDown = global::RalriRa.Resource.Drawable.DragDown;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.DragUp = global::RalriRa.Resource.Drawable.DragUp;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.error2 = global::RalriRa.Resource.Drawable.error2;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.FirstPageIcon = global::RalriRa.Resource.Drawable.FirstPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.GroupCollapse = global::RalriRa.Resource.Drawable.GroupCollapse;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.GroupExpander = global::RalriRa.Resource.Drawable.GroupExpander;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.GroupIcon_Android = global::RalriRa.Resource.Drawable.GroupIcon_Android;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.LastPageIcon = global::RalriRa.Resource.Drawable.LastPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.NextPageIcon = global::RalriRa.Resource.Drawable.NextPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.PrevPageIcon = global::RalriRa.Resource.Drawable.PrevPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.ResizingIcon = global::RalriRa.Resource.Drawable.ResizingIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Sort = global::RalriRa.Resource.Drawable.Sort;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.SortDescending = global::RalriRa.Resource.Drawable.SortDescending;
			global::Syncfusion.SfDataGrid.Android.Resource.Layout.ScrollViewer = global::RalriRa.Resource.Layout.ScrollViewer;
			global::Syncfusion.SfDataGrid.Android.Resource.String.library_name = global::RalriRa.Resource.String.library_name;
		}
		
		public class Array
		{
			public const int DetailPerolehan = 2131361795;
			
			public const int PenukaranMedali = 2131361794;
			
			public const int PlanetTemp = 2131361792;
			
			public const int PlanetsArray = 2131361793;
			
			public const int jumlah_array = 2131361797;
			
			public const int provinsi_array = 2131361796;
			
			public const int planets_array = 2131702001;
			
			public const int image_array = 2131702002;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			public const int buttonSize = 2130771971;
			
			public const int circleCrop = 2130771970;
			
			public const int colorScheme = 2130771972;
			
			public const int imageAspectRatio = 2130771969;
			
			public const int imageAspectRatioAdjust = 2130771968;
			
			public const int layoutManager = 2130771974;
			
			public const int reverseLayout = 2130771976;
			
			public const int scopeUris = 2130771973;
			
			public const int spanCount = 2130771975;
			
			public const int stackFromEnd = 2130771977;
			
			public const int ahBarColor = 2130771981;
			
			public const int ahBarLength = 2130771989;
			
			public const int ahBarWidth = 2130771988;
			
			public const int ahCircleColor = 2130771986;
			
			public const int ahDelayMillis = 2130771985;
			
			public const int ahRadius = 2130771987;
			
			public const int ahRimColor = 2130771982;
			
			public const int ahRimWidth = 2130771983;
			
			public const int ahSpinSpeed = 2130771984;
			
			public const int ahText = 2130771978;
			
			public const int ahTextColor = 2130771979;
			
			public const int ahTextSize = 2130771980;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			public const int common_action_bar_splitter = 2131165192;
			
			public const int common_google_signin_btn_text_dark = 2131165211;
			
			public const int common_google_signin_btn_text_dark_default = 2131165193;
			
			public const int common_google_signin_btn_text_dark_disabled = 2131165195;
			
			public const int common_google_signin_btn_text_dark_focused = 2131165196;
			
			public const int common_google_signin_btn_text_dark_pressed = 2131165194;
			
			public const int common_google_signin_btn_text_light = 2131165212;
			
			public const int common_google_signin_btn_text_light_default = 2131165197;
			
			public const int common_google_signin_btn_text_light_disabled = 2131165199;
			
			public const int common_google_signin_btn_text_light_focused = 2131165200;
			
			public const int common_google_signin_btn_text_light_pressed = 2131165198;
			
			public const int common_plus_signin_btn_text_dark = 2131165213;
			
			public const int common_plus_signin_btn_text_dark_default = 2131165184;
			
			public const int common_plus_signin_btn_text_dark_disabled = 2131165186;
			
			public const int common_plus_signin_btn_text_dark_focused = 2131165187;
			
			public const int common_plus_signin_btn_text_dark_pressed = 2131165185;
			
			public const int common_plus_signin_btn_text_light = 2131165214;
			
			public const int common_plus_signin_btn_text_light_default = 2131165188;
			
			public const int common_plus_signin_btn_text_light_disabled = 2131165190;
			
			public const int common_plus_signin_btn_text_light_focused = 2131165191;
			
			public const int common_plus_signin_btn_text_light_pressed = 2131165189;
			
			public const int my_blue = 2131165201;
			
			public const int my_dark_blue = 2131165202;
			
			public const int my_gray = 2131165205;
			
			public const int my_green = 2131165203;
			
			public const int my_grey = 2131165210;
			
			public const int my_purple = 2131165204;
			
			public const int my_red = 2131165206;
			
			public const int my_red2 = 2131165207;
			
			public const int my_red3 = 2131165208;
			
			public const int my_yellow = 2131165209;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131230720;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131230721;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131230722;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			
			public const int action_other = 2130837504;
			
			public const int action_search = 2130837505;
			
			public const int lanrono = 2130837506;
			
			public const int ixvovia = 2130837507;
			
			public const int ixvovia_drawer = 2130837508;
			
			public const int Ascending = 2130837509;
			
			public const int bg_bidbalang = 2130837510;
			
			public const int bg_black = 2130837511;
			
			public const int bg_black_alpha29 = 2130837512;
			
			public const int bg_black_noalpha = 2130837513;
			
			public const int bg_black_transparent = 2130837514;
			
			public const int bg_galeri_item_detail = 2130837515;
			
			public const int bg_galeri_item_gray = 2130837516;
			
			public const int bg_galeri_item_gray_land = 2130837517;
			
			public const int bg_galeri_item_name = 2130837518;
			
			public const int bg_galeri_item_name_white = 2130837519;
			
			public const int bg_galeri_item_slider = 2130837520;
			
			public const int bg_galeri_item_star = 2130837521;
			
			public const int bg_gray_alpha = 2130837522;
			
			public const int bg_input = 2130837523;
			
			public const int bg_profile = 2130837524;
			
			public const int bg_status = 2130837525;
			
			public const int bg_white_noalpha = 2130837526;
			
			public const int biru = 2130837527;
			
			public const int boots = 2130837528;
			
			public const int btn_beli_galeri = 2130837529;
			
			public const int btn_bg_blue = 2130837530;
			
			public const int btn_checkout = 2130837531;
			
			public const int btn_tambah = 2130837532;
			
			public const int card = 2130837533;
			
			public const int common_full_open_on_phone = 2130837534;
			
			public const int common_google_signin_btn_icon_dark = 2130837535;
			
			public const int common_google_signin_btn_icon_dark_disabled = 2130837536;
			
			public const int common_google_signin_btn_icon_dark_focused = 2130837537;
			
			public const int common_google_signin_btn_icon_dark_normal = 2130837538;
			
			public const int common_google_signin_btn_icon_dark_pressed = 2130837539;
			
			public const int common_google_signin_btn_icon_light = 2130837540;
			
			public const int common_google_signin_btn_icon_light_disabled = 2130837541;
			
			public const int common_google_signin_btn_icon_light_focused = 2130837542;
			
			public const int common_google_signin_btn_icon_light_normal = 2130837543;
			
			public const int common_google_signin_btn_icon_light_pressed = 2130837544;
			
			public const int common_google_signin_btn_text_dark = 2130837545;
			
			public const int common_google_signin_btn_text_dark_disabled = 2130837546;
			
			public const int common_google_signin_btn_text_dark_focused = 2130837547;
			
			public const int common_google_signin_btn_text_dark_normal = 2130837548;
			
			public const int common_google_signin_btn_text_dark_pressed = 2130837549;
			
			public const int common_google_signin_btn_text_light = 2130837550;
			
			public const int common_google_signin_btn_text_light_disabled = 2130837551;
			
			public const int common_google_signin_btn_text_light_focused = 2130837552;
			
			public const int common_google_signin_btn_text_light_normal = 2130837553;
			
			public const int common_google_signin_btn_text_light_pressed = 2130837554;
			
			public const int common_ic_googleplayservices = 2130837555;
			
			public const int common_plus_signin_btn_icon_dark = 2130837556;
			
			public const int common_plus_signin_btn_icon_dark_disabled = 2130837557;
			
			public const int common_plus_signin_btn_icon_dark_focused = 2130837558;
			
			public const int common_plus_signin_btn_icon_dark_normal = 2130837559;
			
			public const int common_plus_signin_btn_icon_dark_pressed = 2130837560;
			
			public const int common_plus_signin_btn_icon_light = 2130837561;
			
			public const int common_plus_signin_btn_icon_light_disabled = 2130837562;
			
			public const int common_plus_signin_btn_icon_light_focused = 2130837563;
			
			public const int common_plus_signin_btn_icon_light_normal = 2130837564;
			
			public const int common_plus_signin_btn_icon_light_pressed = 2130837565;
			
			public const int common_plus_signin_btn_text_dark = 2130837566;
			
			public const int common_plus_signin_btn_text_dark_disabled = 2130837567;
			
			public const int common_plus_signin_btn_text_dark_focused = 2130837568;
			
			public const int common_plus_signin_btn_text_dark_normal = 2130837569;
			
			public const int common_plus_signin_btn_text_dark_pressed = 2130837570;
			
			public const int common_plus_signin_btn_text_light = 2130837571;
			
			public const int common_plus_signin_btn_text_light_disabled = 2130837572;
			
			public const int common_plus_signin_btn_text_light_focused = 2130837573;
			
			public const int common_plus_signin_btn_text_light_normal = 2130837574;
			
			public const int common_plus_signin_btn_text_light_pressed = 2130837575;
			
			public const int daftar = 2130837576;
			
			public const int Descending = 2130837577;
			
			public const int discountph = 2130837578;
			
			public const int discountplus = 2130837579;
			
			public const int diskontiga = 2130837580;
			
			public const int Drag_and_Drop_Icon = 2130837581;
			
			public const int DragDown = 2130837582;
			
			public const int DragUp = 2130837583;
			
			public const int drawer_shadow_dark = 2130837584;
			
			public const int drawer_shadow_light = 2130837585;
			
			public const int Email = 2130837586;
			
			public const int error2 = 2130837587;
			
			public const int FirstPageIcon = 2130837588;
			
			public const int Gallery = 2130837589;
			
			public const int gold = 2130837590;
			
			public const int GroupCollapse = 2130837591;
			
			public const int GroupExpander = 2130837592;
			
			public const int GroupIcon_Android = 2130837593;
			
			public const int help = 2130837594;
			
			public const int hijau = 2130837595;
			
			public const int hitam = 2130837596;
			
			public const int Home = 2130837597;
			
			public const int ic_amscanner = 2130837598;
			
			public const int ic_ixvovia = 2130837599;
			
			public const int ic_bid = 2130837600;
			
			public const int ic_bidbalang = 2130837601;
			
			public const int ic_bidbalang2 = 2130837602;
			
			public const int ic_bidOpen = 2130837603;
			
			public const int ic_bidThis = 2130837604;
			
			public const int ic_btn_tim_1 = 2130837605;
			
			public const int ic_btn_tim_2 = 2130837606;
			
			public const int ic_btn_tim_3 = 2130837607;
			
			public const int ic_communities = 2130837608;
			
			public const int ic_drawer = 2130837609;
			
			public const int ic_errorstatus = 2130837610;
			
			public const int ic_facebook = 2130837611;
			
			public const int ic_home = 2130837612;
			
			public const int ic_instagram = 2130837613;
			
			public const int ic_launcher = 2130837614;
			
			public const int ic_mail = 2130837615;
			
			public const int ic_pages = 2130837616;
			
			public const int ic_people = 2130837617;
			
			public const int ic_photos = 2130837618;
			
			public const int ic_successstatus = 2130837619;
			
			public const int ic_tim = 2130837620;
			
			public const int ic_twitter = 2130837621;
			
			public const int ic_whats_hot = 2130837622;
			
			public const int Icon = 2130837623;
			
			public const int Identitas = 2130837624;
			
			public const int Ig = 2130837625;
			
			public const int inputSN = 2130837626;
			
			public const int Kembali = 2130837627;
			
			public const int LastPageIcon = 2130837628;
			
			public const int loading_image_galeri = 2130837629;
			
			public const int login = 2130837630;
			
			public const int logo_bca = 2130837631;
			
			public const int Magnify = 2130837632;
			
			public const int Merah = 2130837633;
			
			public const int NextPageIcon = 2130837634;
			
			public const int Poin = 2130837635;
			
			public const int PrevPageIcon = 2130837636;
			
			public const int Profile = 2130837637;
			
			public const int ResizingIcon = 2130837638;
			
			public const int roundedbg = 2130837639;
			
			public const int roundedbgdark = 2130837640;
			
			public const int selector = 2130837641;
			
			public const int slider_blt_grn = 2130837642;
			
			public const int slider_blt_trans = 2130837643;
			
			public const int SN = 2130837644;
			
			public const int Sort = 2130837645;
			
			public const int SortDescending = 2130837646;
			
			public const int star_off = 2130837647;
			
			public const int star_on = 2130837648;
			
			public const int striketrough = 2130837649;
			
			public const int templateSN = 2130837650;
			
			public const int Transaction_History = 2130837651;
			
			public const int ungu = 2130837652;
			
			public const int update = 2130837653;
			
			public const int white_cart = 2130837654;
			
			public const int btn_bid_primary = 2131744001;
			
			public const int btn_bid_secondary = 2131744002;
			
			public const int Notifikasi = 2131744003;
			
			public const int candle = 2131710048;
			
			public const int cart_ic = 2131710049;
			
			public const int lanronoselectsliderimage = 2131710050;
			
			public const int lanronounselectsliderimage = 2131710051;
			
			public const int slider_selected = 2131710052;
			
			public const int slider_unselected = 2131710053;
			
			public const int star_grey = 2131710054;
			
			public const int star_pink = 2131710055;
			
			public const int starhalf = 2131710056;
			
			public const int drawer_shadow = 2131704001;
			
			public const int num2 = 2131704002;
			
			public const int ic_launcher2 = 2131704003;
			
			public const int logo = 2131704004;
			
			public const int ic_push_notification = 2131704005;
			
			public const int sessions_image_home = 2131704006;
			
			public const int speakers_image_home = 2131704007;
			
			public const int whatsOn_image_home = 2131704008;
			
			public const int bggggg = 2131752001;
			
			public const int bghitamputiheiii = 2131752002;
			
			public const int btnClicked = 2131752003;
			
			public const int btn2Clicked = 2131752004;
			
			public const int btn3Clicked = 2131752005;
			
			public const int gradasi2 = 2131752006;
			
			public const int icon_lanrono_toples = 2131752007;
			
			public const int tim_bg = 2131752008;
			
			public const int tim_bg_2 = 2131752009;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			public const int KPDLItem_name = 2131296545;
			
			public const int KPDL_Photo = 2131296544;
			
			public const int KPDL_harga = 2131296548;
			
			public const int KPDL_jumlah = 2131296549;
			
			public const int KPDL_jumlahAssort = 2131296552;
			
			public const int KPDL_namaAssort = 2131296551;
			
			public const int KPDL_status = 2131296550;
			
			public const int KPDL_ukuran = 2131296547;
			
			public const int KPDL_warna = 2131296546;
			
			public const int KPLD_alamat_foto = 2131296572;
			
			public const int KPLD_alamat_penerima = 2131296577;
			
			public const int KPLD_alamat_penerima_txt = 2131296578;
			
			public const int KPLD_harga_awal = 2131296595;
			
			public const int KPLD_jenis_pengiriman_txt = 2131296588;
			
			public const int KPLD_jumlah = 2131296590;
			
			public const int KPLD_kodepos = 2131296583;
			
			public const int KPLD_kodepos_txt = 2131296584;
			
			public const int KPLD_kota = 2131296581;
			
			public const int KPLD_kota_txt = 2131296582;
			
			public const int KPLD_kurir_txt = 2131296587;
			
			public const int KPLD_layout_harga_awal = 2131296594;
			
			public const int KPLD_nama_penerima = 2131296575;
			
			public const int KPLD_nama_penerima_txt = 2131296576;
			
			public const int KPLD_ongkos_total = 2131296591;
			
			public const int KPLD_provinsi = 2131296579;
			
			public const int KPLD_provinsi_txt = 2131296580;
			
			public const int KPLD_telepon = 2131296585;
			
			public const int KPLD_telepon_txt = 2131296586;
			
			public const int KPLD_total_barang = 2131296589;
			
			public const int KPLD_total_pembayaran_atas = 2131296567;
			
			public const int KPLD_total_pembayaran_bawah = 2131296593;
			
			public const int KPLD_vocer = 2131296592;
			
			public const int KP_Teks_Upload = 2131296571;
			
			public const int KP_recyclerView = 2131296574;
			
			public const int Keran_harga_awal = 2131296539;
			
			public const int Keran_layout_harga_awal = 2131296538;
			
			public const int KeranjangAssort_name = 2131296529;
			
			public const int KeranjangItem_Kurir = 2131296857;
			
			public const int KeranjangItem_Min = 2131296504;
			
			public const int KeranjangItem_Nomor_resi = 2131296859;
			
			public const int KeranjangItem_Photo = 2131296497;
			
			public const int KeranjangItem_harga = 2131296502;
			
			public const int KeranjangItem_jumlah = 2131296503;
			
			public const int KeranjangItem_jumlahPerUkuran = 2131296530;
			
			public const int KeranjangItem_name = 2131296499;
			
			public const int KeranjangItem_plus = 2131296506;
			
			public const int KeranjangItem_ukuran = 2131296501;
			
			public const int KeranjangItem_warna = 2131296500;
			
			public const int KeranjangSpinner_jumlah = 2131296505;
			
			public const int KonfirmasiPembelian_Totalharga_atas = 2131296566;
			
			public const int KonfirmasiPembelian_Totalharga_atas_layout = 2131296565;
			
			public const int KonfirmasiPembelian_list_nota = 2131296564;
			
			public const int KonfirmasiPembelian_list_notabg = 2131296563;
			
			public const int KonfirmasiTransaksi_JumlahBayar = 2131296910;
			
			public const int KotakAtas = 2131296554;
			
			public const int KotakBawah = 2131296911;
			
			public const int KotakKanan = 2131296560;
			
			public const int KotakKiri = 2131296557;
			
			public const int KotakPalingBawah = 2131296863;
			
			public const int LayKanan = 2131296533;
			
			public const int LayKiri = 2131296532;
			
			public const int LocalWebView = 2131296915;
			
			public const int PasswordLama = 2131296641;
			
			public const int Relative = 2131296690;
			
			public const int RelativeLayout1 = 2131296703;
			
			public const int SKL_Batas_Trans = 2131296559;
			
			public const int SKL_JumlahBayar = 2131296561;
			
			public const int SKL_Photo = 2131296553;
			
			public const int SKL_Photo_Discount = 2131296596;
			
			public const int SKL_Tanggal = 2131296558;
			
			public const int SKL_keterangan = 2131296556;
			
			public const int SKL_nota = 2131296555;
			
			public const int SPDLItem_name = 2131296707;
			
			public const int SPDL_Photo = 2131296706;
			
			public const int SPDL_harga = 2131296710;
			
			public const int SPDL_jumlah = 2131296711;
			
			public const int SPDL_jumlahAssort = 2131296714;
			
			public const int SPDL_namaAssort = 2131296713;
			
			public const int SPDL_status = 2131296712;
			
			public const int SPDL_ukuran = 2131296709;
			
			public const int SPDL_warna = 2131296708;
			
			public const int SPLD_alamat_foto = 2131296728;
			
			public const int SPLD_alamat_penerima = 2131296732;
			
			public const int SPLD_alamat_penerima_txt = 2131296733;
			
			public const int SPLD_harga_awal = 2131296751;
			
			public const int SPLD_jenis_pengiriman_txt = 2131296743;
			
			public const int SPLD_jumlah = 2131296745;
			
			public const int SPLD_kodepos = 2131296738;
			
			public const int SPLD_kodepos_txt = 2131296739;
			
			public const int SPLD_kota = 2131296736;
			
			public const int SPLD_kota_txt = 2131296737;
			
			public const int SPLD_kurir_txt = 2131296742;
			
			public const int SPLD_layout_harga_awal = 2131296750;
			
			public const int SPLD_nama_penerima = 2131296730;
			
			public const int SPLD_nama_penerima_txt = 2131296731;
			
			public const int SPLD_ongkos_total = 2131296746;
			
			public const int SPLD_potonganTambahan = 2131296749;
			
			public const int SPLD_provinsi = 2131296734;
			
			public const int SPLD_provinsi_txt = 2131296735;
			
			public const int SPLD_telepon = 2131296740;
			
			public const int SPLD_telepon_txt = 2131296741;
			
			public const int SPLD_total_barang = 2131296744;
			
			public const int SPLD_total_pembayaran_atas = 2131296726;
			
			public const int SPLD_total_pembayaran_bawah = 2131296748;
			
			public const int SPLD_vocer = 2131296747;
			
			public const int SPL_JumlahBayar = 2131296720;
			
			public const int SPL_Photo = 2131296715;
			
			public const int SPL_Photo_Discount = 2131296752;
			
			public const int SPL_Status_Barang = 2131296719;
			
			public const int SPL_Status_diskon = 2131296753;
			
			public const int SPL_Tanggal = 2131296718;
			
			public const int SPL_keterangan = 2131296717;
			
			public const int SPL_nota = 2131296716;
			
			public const int SP_Teks_Upload = 2131296727;
			
			public const int SP_recyclerView = 2131296729;
			
			public const int STL_JumlahBayar = 2131296861;
			
			public const int STL_Nama_Kurir = 2131296858;
			
			public const int STL_No_Resi = 2131296860;
			
			public const int STL_Tanggal = 2131296856;
			
			public const int STL_nota = 2131296855;
			
			public const int StatusKonfirmasi_JumlahBayar = 2131296562;
			
			public const int StatusPembelian_JumlahBayar = 2131296721;
			
			public const int StatusPembelian_Totalharga_atas = 2131296725;
			
			public const int StatusPembelian_Totalharga_atas_layout = 2131296724;
			
			public const int StatusPembelian_list_nota = 2131296723;
			
			public const int StatusPembelian_list_notabg = 2131296722;
			
			public const int StatusTransaksi_JumlahBayar = 2131296862;
			
			public const int Status_diskon = 2131296597;
			
			public const int TKL_Nama_Kurir = 2131296908;
			
			public const int TKL_No_Resi = 2131296912;
			
			public const int TKL_Photo = 2131296853;
			
			public const int TKL_Photo_Discount = 2131296905;
			
			public const int TKL_STATUS_PESANAN = 2131296864;
			
			public const int TKL_Status_diskon = 2131296909;
			
			public const int TKL_Tanggal = 2131296907;
			
			public const int TKL_nota = 2131296906;
			
			public const int TPDLItem_name = 2131296847;
			
			public const int TPDL_Photo = 2131296846;
			
			public const int TPDL_harga = 2131296850;
			
			public const int TPDL_jumlah = 2131296851;
			
			public const int TPDL_status = 2131296852;
			
			public const int TPDL_ukuran = 2131296849;
			
			public const int TPDL_warna = 2131296848;
			
			public const int TPLD_alamat_penerima = 2131296882;
			
			public const int TPLD_alamat_penerima_txt = 2131296883;
			
			public const int TPLD_harga_awal = 2131296904;
			
			public const int TPLD_jenis_pengiriman_txt = 2131296893;
			
			public const int TPLD_jumlah = 2131296898;
			
			public const int TPLD_kodepos = 2131296888;
			
			public const int TPLD_kodepos_txt = 2131296889;
			
			public const int TPLD_kota = 2131296886;
			
			public const int TPLD_kota_txt = 2131296887;
			
			public const int TPLD_kurir_txt = 2131296892;
			
			public const int TPLD_layout_harga_awal = 2131296903;
			
			public const int TPLD_nama_penerima = 2131296880;
			
			public const int TPLD_nama_penerima_txt = 2131296881;
			
			public const int TPLD_nomor_resi = 2131296894;
			
			public const int TPLD_ongkos_total = 2131296899;
			
			public const int TPLD_potonganTambahan = 2131296902;
			
			public const int TPLD_provinsi = 2131296884;
			
			public const int TPLD_provinsi_txt = 2131296885;
			
			public const int TPLD_telepon = 2131296890;
			
			public const int TPLD_telepon_txt = 2131296891;
			
			public const int TPLD_total_barang = 2131296897;
			
			public const int TPLD_total_pembayaran_atas = 2131296869;
			
			public const int TPLD_total_pembayaran_bawah = 2131296901;
			
			public const int TPLD_vocer = 2131296900;
			
			public const int TP_recyclerView = 2131296877;
			
			public const int TeksKeranjang = 2131296498;
			
			public const int Tempat_foto = 2131296496;
			
			public const int Tempat_konfirmasi = 2131296854;
			
			public const int TransaksiPembelian_Status = 2131296871;
			
			public const int TransaksiPembelian_Totalharga_atas = 2131296868;
			
			public const int TransaksiPembelian_Totalharga_atas_layout = 2131296867;
			
			public const int TransaksiPembelian_list_nota = 2131296866;
			
			public const int TransaksiPembelian_list_notabg = 2131296865;
			
			public const int aaa = 2131296278;
			
			public const int action_question = 2131296917;
			
			public const int action_slidingpane = 2131296916;
			
			public const int adjust_height = 2131296257;
			
			public const int adjust_width = 2131296258;
			
			public const int alamatFotoPendukung = 2131296384;
			
			public const int asd = 2131296919;
			
			public const int assortmentDipilih = 2131296348;
			
			public const int atas = 2131296667;
			
			public const int auto = 2131296263;
			
			public const int banner_assortment = 2131296660;
			
			public const int bawah = 2131296670;
			
			public const int btnAjakTeman = 2131296845;
			
			public const int btnAmbilFoto = 2131296386;
			
			public const int btnBidbalang = 2131296280;
			
			public const int btnBidbalang2 = 2131296323;
			
			public const int btnBrowse = 2131296387;
			
			public const int btnCariSepatu = 2131296398;
			
			public const int btnCatatanPembelian = 2131296276;
			
			public const int btnDetil = 2131296771;
			
			public const int btnDus = 2131296272;
			
			public const int btnHalamanUtama = 2131296305;
			
			public const int btnHistoriKategoriDus = 2131296427;
			
			public const int btnHistoriKategoriRetail = 2131296426;
			
			public const int btnInetPutusKeluar = 2131296465;
			
			public const int btnInputSNDaftar = 2131296463;
			
			public const int btnJawabPertanyaan = 2131296418;
			
			public const int btnKembali = 2131296778;
			
			public const int btnKeranjangDus = 2131296677;
			
			public const int btnKeranjangHapus = 2131296507;
			
			public const int btnKeranjangSatuan = 2131296676;
			
			public const int btnKidShoes = 2131296492;
			
			public const int btnKirimUlang = 2131296542;
			
			public const int btnKonfirmasi = 2131296543;
			
			public const int btnKunciJawaban = 2131296419;
			
			public const int btnLadySandals = 2131296494;
			
			public const int btnLadyShoes = 2131296491;
			
			public const int btnMainLagi = 2131296304;
			
			public const int btnManShoes = 2131296490;
			
			public const int btnMenSandals = 2131296493;
			
			public const int btnPayday = 2131296837;
			
			public const int btnPembelianDus = 2131296489;
			
			public const int btnPembelianSatuan = 2131296488;
			
			public const int btnRedeem = 2131296689;
			
			public const int btnRunningShoes = 2131296495;
			
			public const int btnSatuan = 2131296271;
			
			public const int btnScanner = 2131296321;
			
			public const int btnSelanjutnyaTIM = 2131296844;
			
			public const int btnStatusPembelian_Cari = 2131296756;
			
			public const int btnTIM = 2131296322;
			
			public const int btnTambahReferral = 2131296468;
			
			public const int btnTim = 2131296282;
			
			public const int btnTimNew = 2131296433;
			
			public const int btnTransaksi = 2131296269;
			
			public const int btnTukarKeGold = 2131296627;
			
			public const int btnTukarKeSaldo = 2131296624;
			
			public const int btnTukarMultiply = 2131296621;
			
			public const int btnUpload = 2131296573;
			
			public const int btn_Beli_Lagi_keranjang = 2131296511;
			
			public const int btn_beli = 2131296332;
			
			public const int btn_checkout_keranjang = 2131296528;
			
			public const int btn_konfirmasiPesanan = 2131296874;
			
			public const int btnasd = 2131296435;
			
			public const int button4 = 2131296326;
			
			public const int buttonAlamat = 2131296633;
			
			public const int buttonBatal = 2131296390;
			
			public const int buttonBatalBidBalang = 2131296344;
			
			public const int buttonBatalKomplain = 2131296388;
			
			public const int buttonBatalPesan = 2131296353;
			
			public const int buttonBeliPesan = 2131296354;
			
			public const int buttonBidBalang1 = 2131296292;
			
			public const int buttonBidBalang2 = 2131296293;
			
			public const int buttonBidBalang3 = 2131296294;
			
			public const int buttonBidBalang4 = 2131296295;
			
			public const int buttonBidBalang5 = 2131296296;
			
			public const int buttonBuka = 2131296395;
			
			public const int buttonDaftar = 2131296609;
			
			public const int buttonGantiPass = 2131296634;
			
			public const int buttonKeluar = 2131296391;
			
			public const int buttonKurang = 2131296350;
			
			public const int buttonLogin = 2131296608;
			
			public const int buttonProfileKu = 2131296632;
			
			public const int buttonSetujuBidBalang = 2131296345;
			
			public const int buttonSetujuKomplain = 2131296389;
			
			public const int buttonTIM1 = 2131296765;
			
			public const int buttonTIM2 = 2131296766;
			
			public const int buttonTIM3 = 2131296767;
			
			public const int buttonTambah = 2131296352;
			
			public const int buttonTutup = 2131296394;
			
			public const int captchaButtonBenar = 2131296366;
			
			public const int captchaButtonHapus = 2131296365;
			
			public const int card1 = 2131296773;
			
			public const int card2 = 2131296774;
			
			public const int card3 = 2131296775;
			
			public const int card4 = 2131296776;
			
			public const int card5 = 2131296777;
			
			public const int cbxAjukanKomplain = 2131296371;
			
			public const int cbxBersedia = 2131296346;
			
			public const int cbxBersedia1 = 2131296340;
			
			public const int content_frame = 2131296630;
			
			public const int content_text = 2131296702;
			
			public const int crewMemberBioTextView = 2131296485;
			
			public const int crewMemberButtonBeli = 2131296486;
			
			public const int crewMemberDilihat = 2131296479;
			
			public const int crewMemberHargaTextView = 2131296478;
			
			public const int crewMemberImageView22 = 2131296469;
			
			public const int crewMemberItem_Name = 2131296328;
			
			public const int crewMemberItem_Photo = 2131296327;
			
			public const int crewMemberItem_RankPosting = 2131296329;
			
			public const int crewMemberItem_harga = 2131296331;
			
			public const int crewMemberItem_warna = 2131296330;
			
			public const int crewMemberJumlahDilihat = 2131296480;
			
			public const int crewMemberNameTextView = 2131296471;
			
			public const int crewMemberPositionTextView = 2131296482;
			
			public const int crewMemberPostingTextView = 2131296483;
			
			public const int crewMemberRankTextView = 2131296481;
			
			public const int crewMemberSpeciesTextView = 2131296484;
			
			public const int dark = 2131296264;
			
			public const int deskripsi = 2131296408;
			
			public const int detilpesananSpinnerUkuran = 2131296367;
			
			public const int detilpesananSpinnerWarna = 2131296349;
			
			public const int drawer_layout = 2131296629;
			
			public const int drawer_layout_Histori_pembelian = 2131296428;
			
			public const int drawer_layout_keranjang = 2131296508;
			
			public const int editTextInputSNDaftar = 2131296462;
			
			public const int favoritText = 2131296472;
			
			public const int fotoKomplain = 2131296872;
			
			public const int fotoPendukung = 2131296379;
			
			public const int fotoPendukungDialog = 2131296382;
			
			public const int fotoProduk = 2131296684;
			
			public const int fotoProdukTim = 2131296411;
			
			public const int fotoProdukTim1 = 2131296780;
			
			public const int fotoProdukTim10 = 2131296807;
			
			public const int fotoProdukTim11 = 2131296810;
			
			public const int fotoProdukTim12 = 2131296813;
			
			public const int fotoProdukTim13 = 2131296816;
			
			public const int fotoProdukTim14 = 2131296819;
			
			public const int fotoProdukTim15 = 2131296822;
			
			public const int fotoProdukTim16 = 2131296825;
			
			public const int fotoProdukTim17 = 2131296828;
			
			public const int fotoProdukTim18 = 2131296831;
			
			public const int fotoProdukTim2 = 2131296783;
			
			public const int fotoProdukTim3 = 2131296786;
			
			public const int fotoProdukTim4 = 2131296789;
			
			public const int fotoProdukTim5 = 2131296792;
			
			public const int fotoProdukTim6 = 2131296795;
			
			public const int fotoProdukTim7 = 2131296798;
			
			public const int fotoProdukTim8 = 2131296801;
			
			public const int fotoProdukTim9 = 2131296804;
			
			public const int fotoUpload = 2131296570;
			
			public const int gambarKartuPemenang1 = 2131296439;
			
			public const int gambarKartuPemenang2 = 2131296443;
			
			public const int gambarKartuPemenang3 = 2131296448;
			
			public const int gambarKartuPemenang4 = 2131296453;
			
			public const int gambarKartuPemenang5 = 2131296457;
			
			public const int gambarPemenang1 = 2131296437;
			
			public const int gambarPemenang2 = 2131296441;
			
			public const int gambarPemenang3 = 2131296446;
			
			public const int gambarPemenang4 = 2131296451;
			
			public const int gambarPemenang5 = 2131296455;
			
			public const int gridLayout1 = 2131296772;
			
			public const int hanyateks = 2131296392;
			
			public const int hargaBayar = 2131296668;
			
			public const int hargaDiskonKedua = 2131296673;
			
			public const int hargaDiskonPertama = 2131296672;
			
			public const int hargaTotalAwal = 2131296671;
			
			public const int holderKanan = 2131296679;
			
			public const int holderKiri = 2131296680;
			
			public const int icon_only = 2131296260;
			
			public const int image = 2131296396;
			
			public const int imageView1 = 2131296279;
			
			public const int imageView2 = 2131296314;
			
			public const int imageView3 = 2131296318;
			
			public const int imageView4 = 2131296628;
			
			public const int imgInfo = 2131296299;
			
			public const int imgLogo = 2131296460;
			
			public const int imgLogoProfile = 2131296637;
			
			public const int imgNyaMenu = 2131296600;
			
			public const int inputEmailUser = 2131296540;
			
			public const int inputFacebook = 2131296693;
			
			public const int inputHargaProduk = 2131296417;
			
			public const int inputInstagram = 2131296695;
			
			public const int inputKodeKonfirmasi = 2131296541;
			
			public const int inputNamaProduk = 2131296416;
			
			public const int inputRef = 2131296467;
			
			public const int inputTwitter = 2131296694;
			
			public const int item_touch_helper_previous_elevation = 2131296256;
			
			public const int jumlahAssortment = 2131296664;
			
			public const int kartuPemenang1 = 2131296440;
			
			public const int kartuPemenang2 = 2131296444;
			
			public const int kartuPemenang3 = 2131296449;
			
			public const int kartuPemenang4 = 2131296454;
			
			public const int kartuPemenang5 = 2131296458;
			
			public const int keranjang_alamat_txt = 2131296513;
			
			public const int keranjang_biaya_pengiriman = 2131296520;
			
			public const int keranjang_cashback = 2131296537;
			
			public const int keranjang_kodepos_txt = 2131296516;
			
			public const int keranjang_nama_txt = 2131296512;
			
			public const int keranjang_ongkos_jumlah = 2131296523;
			
			public const int keranjang_ongkos_total = 2131296524;
			
			public const int keranjang_potonganTambahan = 2131296536;
			
			public const int keranjang_recyclerView = 2131296510;
			
			public const int keranjang_spinner_kota = 2131296515;
			
			public const int keranjang_spinner_provinsi = 2131296514;
			
			public const int keranjang_telepon_txt = 2131296517;
			
			public const int keranjang_total_barang = 2131296522;
			
			public const int keranjang_total_bayar = 2131296521;
			
			public const int keranjang_total_pembayaran = 2131296527;
			
			public const int keranjang_vocer = 2131296525;
			
			public const int kotakBawah = 2131296531;
			
			public const int layoutAlamatFotoPendukung = 2131296383;
			
			public const int layoutBeli = 2131296674;
			
			public const int layoutBidbalang = 2131296281;
			
			public const int layoutCatatanPembelian = 2131296277;
			
			public const int layoutDus = 2131296275;
			
			public const int layoutFormKomplain = 2131296372;
			
			public const int layoutFotoPendukung = 2131296378;
			
			public const int layoutFotoPendukungDialog = 2131296381;
			
			public const int layoutHargaProduk = 2131296414;
			
			public const int layoutJudul = 2131296404;
			
			public const int layoutNamaProduk = 2131296412;
			
			public const int layoutPotonganTambahan = 2131296535;
			
			public const int layoutSatuan = 2131296273;
			
			public const int layoutTim = 2131296283;
			
			public const int layoutTransaksi = 2131296270;
			
			public const int layout_btnKonfirmasiPesanan = 2131296873;
			
			public const int layout_image_discount = 2131296534;
			
			public const int layout_medali_saat_ini = 2131296611;
			
			public const int layout_pilihan1 = 2131296613;
			
			public const int layout_pilihan2 = 2131296622;
			
			public const int layout_pilihan3 = 2131296625;
			
			public const int left_drawer = 2131296631;
			
			public const int left_pane = 2131296701;
			
			public const int light = 2131296265;
			
			public const int lin = 2131296779;
			
			public const int linearLayout1 = 2131296268;
			
			public const int linearLayout10 = 2131296385;
			
			public const int linearLayout14 = 2131296380;
			
			public const int linearLayout15 = 2131296569;
			
			public const int linearLayout17 = 2131296879;
			
			public const int linearLayout18 = 2131296878;
			
			public const int linearLayout19 = 2131296876;
			
			public const int linearLayout2 = 2131296333;
			
			public const int linearLayout20 = 2131296875;
			
			public const int linearLayout21 = 2131296896;
			
			public const int linearLayout22 = 2131296895;
			
			public const int linearLayout2layer2 = 2131296434;
			
			public const int linearLayout3 = 2131296334;
			
			public const int linearLayout3layer3 = 2131296436;
			
			public const int linearLayout4 = 2131296339;
			
			public const int linearLayout5 = 2131296341;
			
			public const int linearLayout6 = 2131296343;
			
			public const int linearLayout7 = 2131296697;
			
			public const int linearLayout8 = 2131296696;
			
			public const int linearLayout9 = 2131296377;
			
			public const int linearLayoutAtas = 2131296487;
			
			public const int linearLayoutBawah = 2131296267;
			
			public const int linearLayoutBiography = 2131296402;
			
			public const int loadingImage = 2131296604;
			
			public const int loadingProgressBar = 2131296602;
			
			public const int loadingProgressWheel = 2131296605;
			
			public const int logobca = 2131296568;
			
			public const int main = 2131296918;
			
			public const int mainActivity_recyclerView = 2131296401;
			
			public const int mainActivity_recyclerView_KP = 2131296599;
			
			public const int mainActivity_recyclerView_SP = 2131296755;
			
			public const int mainActivity_recyclerView_TP = 2131296914;
			
			public const int memberButtonEdit = 2131296656;
			
			public const int menuAtas = 2131296678;
			
			public const int menuBawah = 2131296685;
			
			public const int msgText = 2131296686;
			
			public const int namaJenis = 2131296519;
			
			public const int namaKurir = 2131296518;
			
			public const int namaPanjang = 2131296638;
			
			public const int namaPemenang1 = 2131296438;
			
			public const int namaPemenang2 = 2131296442;
			
			public const int namaPemenang3 = 2131296447;
			
			public const int namaPemenang4 = 2131296452;
			
			public const int namaPemenang5 = 2131296456;
			
			public const int nama_assortment = 2131296661;
			
			public const int nomorHp = 2131296692;
			
			public const int none = 2131296259;
			
			public const int notifTransaksiTeks = 2131296393;
			
			public const int os_bgimage_notif_bgimage = 2131296657;
			
			public const int os_bgimage_notif_body = 2131296659;
			
			public const int os_bgimage_notif_title = 2131296658;
			
			public const int pager = 2131296429;
			
			public const int password = 2131296607;
			
			public const int quotes = 2131296639;
			
			public const int radioGroupPilihan = 2131296615;
			
			public const int rdoA = 2131296422;
			
			public const int rdoB = 2131296423;
			
			public const int rdoBooster1 = 2131296358;
			
			public const int rdoBooster2 = 2131296360;
			
			public const int rdoBooster4 = 2131296361;
			
			public const int rdoBooster6 = 2131296362;
			
			public const int rdoBooster9 = 2131296363;
			
			public const int rdoC = 2131296424;
			
			public const int rdoMulti1 = 2131296616;
			
			public const int rdoMulti2 = 2131296617;
			
			public const int rdoMulti3 = 2131296618;
			
			public const int rdoMulti4 = 2131296619;
			
			public const int rdoMulti5 = 2131296620;
			
			public const int rdoPaket1 = 2131296336;
			
			public const int rdoPaket2 = 2131296337;
			
			public const int rdoPaket3 = 2131296338;
			
			public const int rdoPaketBid = 2131296335;
			
			public const int rdoPilihBooster = 2131296359;
			
			public const int rdoPilihanJawaban = 2131296421;
			
			public const int rdoTerima = 2131296369;
			
			public const int rdoTerimaPesanan = 2131296368;
			
			public const int rdoTidak = 2131296370;
			
			public const int regAlamatKtp = 2131296651;
			
			public const int regButtonDaftar = 2131296698;
			
			public const int regEmail = 2131296640;
			
			public const int regKodePos = 2131296654;
			
			public const int regKonfirmasiPassword = 2131296691;
			
			public const int regKota = 2131296652;
			
			public const int regKotaLahir = 2131296645;
			
			public const int regNIK = 2131296642;
			
			public const int regNamaBelakang = 2131296644;
			
			public const int regNamaDepan = 2131296643;
			
			public const int regNomorTelepon = 2131296655;
			
			public const int regPassword = 2131296636;
			
			public const int regRdoJenisKelamin = 2131296649;
			
			public const int regRdoLaki = 2131296614;
			
			public const int regRdoPerempuan = 2131296650;
			
			public const int regScroll = 2131296266;
			
			public const int regSpnBulanLahir = 2131296647;
			
			public const int regSpnProvinsi = 2131296653;
			
			public const int regSpnTahunLahir = 2131296648;
			
			public const int regSpnTglLahir = 2131296646;
			
			public const int regUsername = 2131296635;
			
			public const int relAtas = 2131296768;
			
			public const int relBawah = 2131296769;
			
			public const int relative1 = 2131296410;
			
			public const int relative2 = 2131296470;
			
			public const int relative3 = 2131296407;
			
			public const int relativeDetailAssortment = 2131296662;
			
			public const int relativeKumpulanHarga = 2131296666;
			
			public const int relativeLayout1 = 2131296309;
			
			public const int relativeLayout1Atas = 2131296310;
			
			public const int relativeLayout1Bawah = 2131296311;
			
			public const int relativeLayout2Atas = 2131296313;
			
			public const int relativeLayout2Bawah = 2131296315;
			
			public const int relativeLayout3Atas = 2131296317;
			
			public const int relativeLayout3Bawah = 2131296319;
			
			public const int relativeaa = 2131296403;
			
			public const int scrollView1 = 2131296509;
			
			public const int sd = 2131296920;
			
			public const int sliding_pane_layout = 2131296700;
			
			public const int space1 = 2131296287;
			
			public const int spnKonfirmasiPembelian_Urutan = 2131296598;
			
			public const int spnPenukaranMedali = 2131296610;
			
			public const int spnPilihMenu = 2131296834;
			
			public const int spnPilihSepatu = 2131296683;
			
			public const int spnReferral = 2131296466;
			
			public const int spnStatusPembelian_Urutan = 2131296754;
			
			public const int spnTransaksiPembelian_Urutan = 2131296913;
			
			public const int spnUrutan = 2131296400;
			
			public const int standard = 2131296261;
			
			public const int star1 = 2131296473;
			
			public const int star2 = 2131296474;
			
			public const int star3 = 2131296475;
			
			public const int star4 = 2131296476;
			
			public const int star5 = 2131296477;
			
			public const int temp = 2131296324;
			
			public const int temp1 = 2131296325;
			
			public const int tempatTimer = 2131296406;
			
			public const int tempatVideo = 2131296425;
			
			public const int tempat_bukti_trans = 2131296376;
			
			public const int tempat_status_nota = 2131296870;
			
			public const int text = 2131296669;
			
			public const int textDidapat = 2131296839;
			
			public const int textGold = 2131296307;
			
			public const int textHarga = 2131296705;
			
			public const int textHargaProduk = 2131296415;
			
			public const int textHargaProduk1 = 2131296782;
			
			public const int textHargaProduk10 = 2131296809;
			
			public const int textHargaProduk11 = 2131296812;
			
			public const int textHargaProduk12 = 2131296815;
			
			public const int textHargaProduk13 = 2131296818;
			
			public const int textHargaProduk14 = 2131296821;
			
			public const int textHargaProduk15 = 2131296824;
			
			public const int textHargaProduk16 = 2131296827;
			
			public const int textHargaProduk17 = 2131296830;
			
			public const int textHargaProduk18 = 2131296833;
			
			public const int textHargaProduk2 = 2131296785;
			
			public const int textHargaProduk3 = 2131296788;
			
			public const int textHargaProduk4 = 2131296791;
			
			public const int textHargaProduk5 = 2131296794;
			
			public const int textHargaProduk6 = 2131296797;
			
			public const int textHargaProduk7 = 2131296800;
			
			public const int textHargaProduk8 = 2131296803;
			
			public const int textHargaProduk9 = 2131296806;
			
			public const int textHasil = 2131296838;
			
			public const int textInfo1 = 2131296300;
			
			public const int textInfo2 = 2131296301;
			
			public const int textInfo3 = 2131296302;
			
			public const int textInfo4 = 2131296303;
			
			public const int textInfo5 = 2131296459;
			
			public const int textJudul = 2131296297;
			
			public const int textJudulIklan = 2131296840;
			
			public const int textKeteranganIklan = 2131296841;
			
			public const int textMedali = 2131296431;
			
			public const int textMedaliSaatIni = 2131296612;
			
			public const int textNamaProduk = 2131296413;
			
			public const int textNamaProduk1 = 2131296781;
			
			public const int textNamaProduk10 = 2131296808;
			
			public const int textNamaProduk11 = 2131296811;
			
			public const int textNamaProduk12 = 2131296814;
			
			public const int textNamaProduk13 = 2131296817;
			
			public const int textNamaProduk14 = 2131296820;
			
			public const int textNamaProduk15 = 2131296823;
			
			public const int textNamaProduk16 = 2131296826;
			
			public const int textNamaProduk17 = 2131296829;
			
			public const int textNamaProduk18 = 2131296832;
			
			public const int textNamaProduk2 = 2131296784;
			
			public const int textNamaProduk3 = 2131296787;
			
			public const int textNamaProduk4 = 2131296790;
			
			public const int textNamaProduk5 = 2131296793;
			
			public const int textNamaProduk6 = 2131296796;
			
			public const int textNamaProduk7 = 2131296799;
			
			public const int textNamaProduk8 = 2131296802;
			
			public const int textNamaProduk9 = 2131296805;
			
			public const int textPayday = 2131296836;
			
			public const int textPertanyaan = 2131296409;
			
			public const int textRedeem = 2131296688;
			
			public const int textSN = 2131296704;
			
			public const int textSaldo = 2131296430;
			
			public const int textSaldoSaatIni = 2131296687;
			
			public const int textSaldoTingkat = 2131296420;
			
			public const int textSapa = 2131296306;
			
			public const int textSubJudul = 2131296298;
			
			public const int textTanggal = 2131296308;
			
			public const int textTiket = 2131296432;
			
			public const int textTimer = 2131296405;
			
			public const int textTimerPilihKartu = 2131296770;
			
			public const int textTukarKeGold = 2131296626;
			
			public const int textTukarKeSaldo = 2131296623;
			
			public const int textView = 2131296699;
			
			public const int textView1 = 2131296274;
			
			public const int textView2 = 2131296342;
			
			public const int textView3 = 2131296445;
			
			public const int textView4 = 2131296450;
			
			public const int textView5 = 2131296399;
			
			public const int textView6 = 2131296682;
			
			public const int textViewSN = 2131296461;
			
			public const int textViewStatus = 2131296603;
			
			public const int textureView1 = 2131296347;
			
			public const int timkuRelative2 = 2131296835;
			
			public const int txtBanyakBooster = 2131296364;
			
			public const int txtBeliDus = 2131296675;
			
			public const int txtErrorNya = 2131296464;
			
			public const int txtHadiahBidBalang = 2131296285;
			
			public const int txtInputCaptcha = 2131296357;
			
			public const int txtJudulBidBalang = 2131296284;
			
			public const int txtJudulTIM = 2131296757;
			
			public const int txtJudulTIMTunggu = 2131296842;
			
			public const int txtJumlah = 2131296351;
			
			public const int txtKodea = 2131296373;
			
			public const int txtKomplain = 2131296375;
			
			public const int txtNamaMenu = 2131296601;
			
			public const int txtNomorSoal = 2131296843;
			
			public const int txtPeringkat1 = 2131296288;
			
			public const int txtPeringkat2 = 2131296290;
			
			public const int txtPeringkat3 = 2131296291;
			
			public const int txtPeringkatKu = 2131296289;
			
			public const int txtPeringkat_TIM_1 = 2131296761;
			
			public const int txtPeringkat_TIM_2 = 2131296762;
			
			public const int txtPeringkat_TIM_3 = 2131296763;
			
			public const int txtPoinKu = 2131296286;
			
			public const int txtPoinKu_TIM = 2131296760;
			
			public const int txtSepatu1 = 2131296312;
			
			public const int txtSepatu2 = 2131296316;
			
			public const int txtSepatu3 = 2131296320;
			
			public const int txtSesuatu = 2131296397;
			
			public const int txtSoal = 2131296764;
			
			public const int txtSoalCaptcha = 2131296356;
			
			public const int txtSubjek = 2131296374;
			
			public const int txtTimer = 2131296758;
			
			public const int txtTimerMini = 2131296759;
			
			public const int txtbooster = 2131296355;
			
			public const int ukuranAssortment = 2131296663;
			
			public const int urutan1 = 2131296681;
			
			public const int username = 2131296606;
			
			public const int warnaAssortment = 2131296665;
			
			public const int wide = 2131296262;
			
			public const int xs = 2131296526;
			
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
			
			public const int FotoPendukung = 2131730001;
			
			public const int StatusPembelian_CrewMemberRecyclerView = 2131730002;
			
			public const int StatusPembelian_alamat = 2131730003;
			
			public const int StatusPembelian_hp = 2131730004;
			
			public const int StatusPembelian_jenis_pengiriman = 2131730005;
			
			public const int StatusPembelian_jumlahSepatu = 2131730006;
			
			public const int StatusPembelian_kodePos = 2131730007;
			
			public const int StatusPembelian_kodepos = 2131730008;
			
			public const int StatusPembelian_kota = 2131730009;
			
			public const int StatusPembelian_kurir = 2131730010;
			
			public const int StatusPembelian_nama = 2131730011;
			
			public const int StatusPembelian_noTelepon = 2131730012;
			
			public const int StatusPembelian_no_nota = 2131730013;
			
			public const int StatusPembelian_nomornota = 2131730014;
			
			public const int StatusPembelian_ongkir = 2131730015;
			
			public const int StatusPembelian_ongkos_kirim = 2131730016;
			
			public const int StatusPembelian_paket = 2131730017;
			
			public const int StatusPembelian_provinsi = 2131730018;
			
			public const int StatusPembelian_tampilTotalHArga = 2131730019;
			
			public const int StatusPembelian_totalHarga = 2131730020;
			
			public const int StatusPembelian_total_harga = 2131730021;
			
			public const int StatusPembelian_total_pembayaran = 2131730022;
			
			public const int StatusPembelian_total_pembayaran2 = 2131730023;
			
			public const int StatusPembelian_voucher = 2131730024;
			
			public const int TransaksiPembelianDiscount_discount = 2131730025;
			
			public const int TransaksiPembelianDiscount_hargaAwal = 2131730026;
			
			public const int TransaksiPembelianDiscount_layout_hargaAwal = 2131730027;
			
			public const int TransaksiPembelianDiscount_layout_image_discount = 2131730028;
			
			public const int TransaksiPembelian_harga = 2131730029;
			
			public const int TransaksiPembelian_nomor_resi = 2131730030;
			
			public const int TransaksiPembelian_ongkir = 2131730031;
			
			public const int TransaksiPembelian_ongkir2 = 2131730032;
			
			public const int TransaksiPembelian_recyclerView1 = 2131730033;
			
			public const int TransaksiPembelian_tempat_bukti_transfer = 2131730034;
			
			public const int TransaksiPembelian_total1 = 2131730035;
			
			public const int TransaksiPembelian_total2 = 2131730036;
			
			public const int TransaksiPembelian_total_harga = 2131730037;
			
			public const int TransaksiPembelian_total_pembayaran1 = 2131730038;
			
			public const int TransaksiPembelian_total_pembayaran2 = 2131730039;
			
			public const int TransaksiPembelian_upload_teks = 2131730040;
			
			public const int TransaksiPembelian_userProfile_nota = 2131730041;
			
			public const int TransaksiPembelian_voucher = 2131730042;
			
			public const int TransaksiPembelianimageView2 = 2131730043;
			
			public const int alamat = 2131730044;
			
			public const int btnHistoriKonfirmasi = 2131730045;
			
			public const int btnHistoriStatus = 2131730046;
			
			public const int btnHistoriTransaksi = 2131730047;
			
			public const int btnHistori_Cari = 2131730048;
			
			public const int btnKonfirmasiPesanan = 2131730049;
			
			public const int buttonAmbilFoto = 2131730050;
			
			public const int buttonBrowse = 2131730051;
			
			public const int cara_pembayaran = 2131730052;
			
			public const int common_total_list = 2131730053;
			
			public const int display_image = 2131730054;
			
			public const int hargaAwal = 2131730055;
			
			public const int imageBank = 2131730056;
			
			public const int jenis_kurir = 2131730057;
			
			public const int jumlahSepatu = 2131730058;
			
			public const int kodepos = 2131730059;
			
			public const int kota = 2131730060;
			
			public const int kurir = 2131730061;
			
			public const int layout_discount = 2131730062;
			
			public const int layout_discount2 = 2131730063;
			
			public const int layout_hargaAwal = 2131730064;
			
			public const int lblAlamatFotoPendukung = 2131730065;
			
			public const int list_notabg = 2131730066;
			
			public const int nama = 2131730067;
			
			public const int no_hp = 2131730068;
			
			public const int nomornota = 2131730069;
			
			public const int notaItem_foto = 2131730070;
			
			public const int notaItem_hargaSatuan = 2131730071;
			
			public const int notaItem_jumlah = 2131730072;
			
			public const int notaItem_namaSepatu = 2131730073;
			
			public const int notaItem_status = 2131730074;
			
			public const int notaItem_ukuran = 2131730075;
			
			public const int notaItem_warna = 2131730076;
			
			public const int ongkos_kirim = 2131730077;
			
			public const int provinsi = 2131730078;
			
			public const int rbtnTidak = 2131730079;
			
			public const int rdoYa = 2131730080;
			
			public const int recyclerView_Histori = 2131730081;
			
			public const int riwayat_discount = 2131730082;
			
			public const int riwayat_foto = 2131730083;
			
			public const int riwayat_keterangan = 2131730084;
			
			public const int riwayat_konfirmasi = 2131730085;
			
			public const int riwayat_kotakAtas = 2131730086;
			
			public const int riwayat_kotakBawah = 2131730087;
			
			public const int riwayat_kurir = 2131730088;
			
			public const int riwayat_noResi = 2131730089;
			
			public const int riwayat_nomor_nota = 2131730090;
			
			public const int riwayat_photo_diskon = 2131730091;
			
			public const int riwayat_statusBarang = 2131730092;
			
			public const int riwayat_status_pesanan = 2131730093;
			
			public const int riwayat_tanggal = 2131730094;
			
			public const int riwayat_totalBayar = 2131730095;
			
			public const int spnHistori_Urutan = 2131730096;
			
			public const int status_PembelianDiscount_LayoutBiru = 2131730097;
			
			public const int tPemb_fotoPendukung = 2131730098;
			
			public const int tPemb_stuffsView = 2131730099;
			
			public const int tPemb_total_pembayaran2 = 2131730100;
			
			public const int tPemb_userProfile_alamat = 2131730101;
			
			public const int tPemb_userProfile_jenis_pengiriman = 2131730102;
			
			public const int tPemb_userProfile_kodepos = 2131730103;
			
			public const int tPemb_userProfile_kota = 2131730104;
			
			public const int tPemb_userProfile_kurir = 2131730105;
			
			public const int tPemb_userProfile_nama = 2131730106;
			
			public const int tPemb_userProfile_noResi = 2131730107;
			
			public const int tPemb_userProfile_noTelepon = 2131730108;
			
			public const int tPemb_userProfile_provinsi = 2131730109;
			
			public const int tPemb_voucher_userProfile_bukti = 2131730110;
			
			public const int tempat_bukti_transfer = 2131730111;
			
			public const int totalHarga = 2131730112;
			
			public const int total_pembayaran1 = 2131730113;
			
			public const int txtHistori_Cari = 2131730114;
			
			public const int txtIsiKomplain = 2131730115;
			
			public const int txtKode = 2131730116;
			
			public const int txtSubjekKomplain = 2131730117;
			
			public const int txtkodea = 2131730118;
			
			public const int upload_teks = 2131730119;
			
			public const int btnDialogKeluar = 2131751001;
			
			public const int btnPoke = 2131751002;
			
			public const int btnSelanjutnya = 2131751003;
			
			public const int button1 = 2131751004;
			
			public const int button2 = 2131751005;
			
			public const int button3 = 2131751006;
			
			public const int closedialog = 2131751007;
			
			public const int imageView5 = 2131751008;
			
			public const int imageView6 = 2131751009;
			
			public const int imageView7 = 2131751010;
			
			public const int imageView8 = 2131751011;
			
			public const int imageView9 = 2131751012;
			
			public const int imageView10 = 2131751013;
			
			public const int imageView11 = 2131751014;
			
			public const int imageView12 = 2131751015;
			
			public const int imageView13 = 2131751016;
			
			public const int imageView14 = 2131751017;
			
			public const int imageView15 = 2131751018;
			
			public const int imageView16 = 2131751019;
			
			public const int imageView17 = 2131751020;
			
			public const int imageView18 = 2131751021;
			
			public const int paymentLayout = 2131751022;
			
			public const int textView9 = 2131751023;
			
			public const int textView11 = 2131751024;
			
			public const int textView14 = 2131751025;
			
			public const int textView16 = 2131751026;
			
			public const int textView19 = 2131751027;
			
			public const int textView21 = 2131751028;
			
			public const int textView24 = 2131751029;
			
			public const int textView26 = 2131751030;
			
			public const int textView29 = 2131751031;
			
			public const int textView31 = 2131751032;
			
			public const int textView34 = 2131751033;
			
			public const int textView36 = 2131751034;
			
			public const int textView39 = 2131751035;
			
			public const int textView41 = 2131751036;
			
			public const int textView44 = 2131751037;
			
			public const int textView46 = 2131751038;
			
			public const int textView49 = 2131751039;
			
			public const int textView51 = 2131751040;
			
			public const int textView54 = 2131751041;
			
			public const int textView56 = 2131751042;
			
			public const int textView59 = 2131751043;
			
			public const int textView61 = 2131751044;
			
			public const int textView64 = 2131751045;
			
			public const int textView66 = 2131751046;
			
			public const int textView69 = 2131751047;
			
			public const int textView71 = 2131751048;
			
			public const int textView74 = 2131751049;
			
			public const int textView76 = 2131751050;
			
			public const int textView79 = 2131751051;
			
			public const int textView81 = 2131751052;
			
			public const int textView84 = 2131751053;
			
			public const int textView86 = 2131751054;
			
			public const int textView89 = 2131751055;
			
			public const int textView91 = 2131751056;
			
			public const int textView94 = 2131751057;
			
			public const int textView96 = 2131751058;
			
			public const int txtInputaaaaaan = 2131751059;
			
			public const int txtInputaaaaaan2 = 2131751060;
			
			public const int txtJudulIklan = 2131751061;
			
			public const int txtJudulTIm = 2131751062;
			
			public const int txtJudulTim = 2131751063;
			
			public const int txtKeteranganIklan = 2131751064;
			
			public const int txtNamaMedal = 2131751065;
			
			public const int txtNilaiTrx = 2131751066;
			
			public const int txtSaldoTingkat = 2131751067;
			
			public const int webView1 = 2131751068;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			public const int google_play_services_version = 2131099648;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			public const int animation_fade = 2130903040;
			
			public const int animation_fade_in = 2130903041;
			
			public const int Bantuan = 2130903042;
			
			public const int BidBalang = 2130903043;
			
			public const int Bidbalang_tunggu = 2130903044;
			
			public const int BidBalangBelumDimulai = 2130903045;
			
			public const int BidBalangTotalLebih = 2130903046;
			
			public const int BlankLayout = 2130903047;
			
			public const int coba = 2130903048;
			
			public const int DetailItem = 2130903049;
			
			public const int DialogBayarBidBalang = 2130903050;
			
			public const int DialogBayarBidBalang2 = 2130903051;
			
			public const int DialogBayarBidBalangLimit = 2130903052;
			
			public const int DialogBayarTIM = 2130903053;
			
			public const int DialogBeliDus = 2130903054;
			
			public const int DialogCaptcha = 2130903055;
			
			public const int DialogCatatanPembelian = 2130903056;
			
			public const int DialogExit = 2130903057;
			
			public const int DialogIsiDetilPesanan = 2130903058;
			
			public const int DialogKonfirmasiPesanan = 2130903059;
			
			public const int DialogLogout = 2130903060;
			
			public const int DialogNotifTransaksi = 2130903061;
			
			public const int DrawerListItem = 2130903062;
			
			public const int FragmentPlanet = 2130903063;
			
			public const int Galeri = 2130903064;
			
			public const int GameTimSoal1 = 2130903065;
			
			public const int GameTimSoal2 = 2130903066;
			
			public const int GameTimSoal3 = 2130903067;
			
			public const int GameTimSoal4 = 2130903068;
			
			public const int GameTimSoal5 = 2130903069;
			
			public const int GameTimSoal6 = 2130903070;
			
			public const int GameTimSoal7 = 2130903071;
			
			public const int GameTimSoal8 = 2130903072;
			
			public const int Histori_kategori = 2130903073;
			
			public const int Histori_pembelian = 2130903074;
			
			public const int HomePermainan = 2130903075;
			
			public const int Hompimpa = 2130903076;
			
			public const int InfoServer = 2130903077;
			
			public const int InputRegSN = 2130903078;
			
			public const int InputRegSNHome = 2130903079;
			
			public const int InternetPutus = 2130903080;
			
			public const int IsiReferral = 2130903081;
			
			public const int ItemDetail = 2130903082;
			
			public const int Kategori = 2130903083;
			
			public const int Kategori_Keranjang = 2130903084;
			
			public const int Keranjang_list = 2130903085;
			
			public const int Keranjang_main = 2130903086;
			
			public const int KeranjangDus_list = 2130903087;
			
			public const int KeranjangDus_main = 2130903088;
			
			public const int KonfirmasiEmail = 2130903089;
			
			public const int KonfirmasiPembelian_detail_list_item = 2130903090;
			
			public const int KonfirmasiPembelian_detail_list_item_dus = 2130903091;
			
			public const int KonfirmasiPembelian_list = 2130903092;
			
			public const int KonfirmasiPembelian_list_detail = 2130903093;
			
			public const int KonfirmasiPembelian_list_detail_dus = 2130903094;
			
			public const int KonfirmasiPembelian_list_dus = 2130903095;
			
			public const int KonfirmasiPembelian_main = 2130903096;
			
			public const int KonfirmasiPembelian_main_dus = 2130903097;
			
			public const int list_item = 2130903098;
			
			public const int loading = 2130903099;
			
			public const int loadingimage = 2130903100;
			
			public const int loadingprogress = 2130903101;
			
			public const int Main = 2130903102;
			
			public const int MainTabbed = 2130903103;
			
			public const int Medali = 2130903104;
			
			public const int menu_bantuan = 2130903105;
			
			public const int MenuBarProfile = 2130903106;
			
			public const int MenuUtama = 2130903107;
			
			public const int MyAlamat = 2130903108;
			
			public const int MyProfile = 2130903109;
			
			public const int onesignal_bgimage_notif_layout = 2130903110;
			
			public const int Pembelian_dus_ViewHolder = 2130903111;
			
			public const int PilihKeranjang = 2130903112;
			
			public const int Produk_dus = 2130903113;
			
			public const int PushNotifLayout = 2130903114;
			
			public const int RedeemSaldo = 2130903115;
			
			public const int Register = 2130903116;
			
			public const int rotate_corner = 2130903117;
			
			public const int ScrollViewer = 2130903118;
			
			public const int Second = 2130903119;
			
			public const int SlidingPaneLayout = 2130903120;
			
			public const int Sn_Hokki = 2130903121;
			
			public const int SocialMedia = 2130903122;
			
			public const int StatusPembelian_detail_list_item = 2130903123;
			
			public const int StatusPembelian_detail_list_item_dus = 2130903124;
			
			public const int StatusPembelian_list = 2130903125;
			
			public const int StatusPembelian_list_detail = 2130903126;
			
			public const int StatusPembelian_list_detail_dus = 2130903127;
			
			public const int StatusPembelian_list_dus = 2130903128;
			
			public const int StatusPembelian_main = 2130903129;
			
			public const int tab = 2130903130;
			
			public const int TIM = 2130903131;
			
			public const int TIMBelumDimulai = 2130903132;
			
			public const int TimCard = 2130903133;
			
			public const int TimGaleri = 2130903134;
			
			public const int TimKu = 2130903135;
			
			public const int TimResult = 2130903136;
			
			public const int TimTunggu = 2130903137;
			
			public const int TransaksiPembelian_detail_list_item = 2130903138;
			
			public const int TransaksiPembelian_detail_list_item_dus = 2130903139;
			
			public const int TransaksiPembelian_list = 2130903140;
			
			public const int TransaksiPembelian_list_detail = 2130903141;
			
			public const int TransaksiPembelian_list_detail_dus = 2130903142;
			
			public const int TransaksiPembelian_list_dus = 2130903143;
			
			public const int TransaksiPembelian_main = 2130903144;
			
			public const int webpage = 2130903145;
			
			public const int Bidbalang = 2131740001;
			
			public const int bid_soal = 2131740002;
			
			public const int InternetPopup = 2131740003;
			
			public const int bidbalangtunggu = 2131740004;
			
			public const int lyt__bidbalang_tutup = 2131740005;
			
			public const int lyt__bidbalang_total_lebih = 2131740006;
			
			public const int BeliRecycleView = 2131710001;
			
			public const int CrewMemberItemView = 2131710002;
			
			public const int CrewMemberPage = 2131710003;
			
			public const int Detail2x = 2131710004;
			
			public const int dialog_pesanBeli = 2131710005;
			
			public const int DialogNointernet = 2131710006;
			
			public const int FotoViewKeranjangDus = 2131710007;
			
			public const int KeranjangMemberListItem = 2131710008;
			
			public const int PilihJenisPembelian = 2131710009;
			
			public const int DialogPembeliDus = 2131720001;
			
			public const int KonfirmasiPembelian_CrewMemberProfil_Date = 2131720002;
			
			public const int KonfirmasiPembelian_CrewMemberProfile = 2131720003;
			
			public const int KonfirmasiPembelian_CrewMemberlay_dus = 2131720004;
			
			public const int Pembelian_dus = 2131720005;
			
			public const int RecyclerView_KonfirmasiPembelian_CrewMemberItem = 2131720006;
			
			public const int item_konfirmasipembelian_dus = 2131720007;
			
			public const int item_nota_dus = 2131720008;
			
			public const int pembelian_dus = 2131720009;
			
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
			
			public const int CrewManifestItem3 = 2131739001;
			
			public const int LanronoListSepatuRiwayat = 2131739002;
			
			public const int Layout_Transaksi_Pembelian = 2131739003;
			
			public const int StatusPembelian_CrewMember2CellView = 2131739004;
			
			public const int StatusPembelian_CrewMemberCellView = 2131739005;
			
			public const int StatusPembelian_CrewMemberListItem = 2131739006;
			
			public const int StatusPembelian_CrewMemberProfile = 2131739007;
			
			public const int Statuspembelian_CrewMemberProfil = 2131739008;
			
			public const int TransaksiPembelian_UserProfile_dus = 2131739009;
			
			public const int dialogKonfirmasiDanKomplainPesanan = 2131739010;
			
			public const int form_komplain = 2131739011;
			
			public const int GameTimTunggu = 2131750001;
			
			public const int GameTimType1 = 2131750002;
			
			public const int GameTimType2 = 2131750003;
			
			public const int GameTimType3 = 2131750004;
			
			public const int GameTimType4 = 2131750005;
			
			public const int GameTimType5 = 2131750006;
			
			public const int GameTimType6 = 2131750007;
			
			public const int GameTimType7 = 2131750008;
			
			public const int GameTimType8 = 2131750009;
			
			public const int GameTimV2 = 2131750010;
			
			public const int PopUpGaleriTim = 2131750011;
			
			public const int layout21 = 2131750012;
			
			public const int layout23 = 2131750013;
			
			public const int layout25 = 2131750014;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			
			public const int infoBarCatatanPembelian = 2131492864;
			
			public const int main = 2131492865;
			
			public const int TopMenu = 2131492866;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Mipmap
		{
			
			public const int Lanrono = 2131705001;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class Raw
		{
			
			public const int gtm_analytics = 2130968576;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public class String
		{
			
			public const int ApplicationName = 2131034145;
			
			public const int DrawerClose = 2131034152;
			
			public const int DrawerOpen = 2131034151;
			
			public const int Hello = 2131034144;
			
			public const int Register = 2131034147;
			
			public const int SN = 2131034148;
			
			public const int action_question = 2131034153;
			
			public const int action_slidingpane = 2131034154;
			
			public const int app_not_available = 2131034155;
			
			public const int auth_google_play_services_client_facebook_display_name = 2131034113;
			
			public const int auth_google_play_services_client_google_display_name = 2131034112;
			
			public const int common_google_play_services_api_unavailable_text = 2131034136;
			
			public const int common_google_play_services_enable_button = 2131034122;
			
			public const int common_google_play_services_enable_text = 2131034121;
			
			public const int common_google_play_services_enable_title = 2131034120;
			
			public const int common_google_play_services_install_button = 2131034119;
			
			public const int common_google_play_services_install_text_phone = 2131034117;
			
			public const int common_google_play_services_install_text_tablet = 2131034118;
			
			public const int common_google_play_services_install_title = 2131034116;
			
			public const int common_google_play_services_invalid_account_text = 2131034131;
			
			public const int common_google_play_services_invalid_account_title = 2131034130;
			
			public const int common_google_play_services_network_error_text = 2131034129;
			
			public const int common_google_play_services_network_error_title = 2131034128;
			
			public const int common_google_play_services_notification_ticker = 2131034115;
			
			public const int common_google_play_services_restricted_profile_text = 2131034140;
			
			public const int common_google_play_services_restricted_profile_title = 2131034139;
			
			public const int common_google_play_services_sign_in_failed_text = 2131034138;
			
			public const int common_google_play_services_sign_in_failed_title = 2131034137;
			
			public const int common_google_play_services_unknown_issue = 2131034114;
			
			public const int common_google_play_services_unsupported_text = 2131034133;
			
			public const int common_google_play_services_unsupported_title = 2131034132;
			
			public const int common_google_play_services_update_button = 2131034134;
			
			public const int common_google_play_services_update_text = 2131034124;
			
			public const int common_google_play_services_update_title = 2131034123;
			
			public const int common_google_play_services_updating_text = 2131034127;
			
			public const int common_google_play_services_updating_title = 2131034126;
			
			public const int common_google_play_services_wear_update_text = 2131034125;
			
			public const int common_open_on_phone = 2131034135;
			
			public const int common_signin_button_text = 2131034141;
			
			public const int common_signin_button_text_long = 2131034142;
			
			public const int desc_list_item_icon = 2131034150;
			
			public const int hello = 2131034146;
			
			public const int isi_spinner = 2131034157;
			
			public const int library_name = 2131034143;
			
			public const int openCamera = 2131034149;
			
			public const int sliding_pane_layout_summary = 2131034156;
			
			public const int navigation_drawer_open = 2131703001;
			
			public const int navigation_drawer_close = 2131703002;
			
			public const int welcome_name = 2131703003;
			
			public const int welcome_name_white = 2131703004;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			public const int MyCustomTheme = 2131427328;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Styleable
		{
			
			// aapt resource value: { 0x7f010000, 0x7f010001, 0x7f010002 }
			public static int[] LoadingImageView = new int[] {
					2130771968,
					2130771969,
					2130771970};
			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			// aapt resource value: { 0x7f01000a, 0x7f01000b, 0x7f01000c, 0x7f01000d, 0x7f01000e, 0x7f01000f, 0x7f010010, 0x7f010011, 0x7f010012, 0x7f010013, 0x7f010014, 0x7f010015 }
			public static int[] ProgressWheel = new int[] {
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989};
			
			// aapt resource value: 3
			public const int ProgressWheel_ahBarColor = 3;
			
			// aapt resource value: 11
			public const int ProgressWheel_ahBarLength = 11;
			
			// aapt resource value: 10
			public const int ProgressWheel_ahBarWidth = 10;
			
			// aapt resource value: 8
			public const int ProgressWheel_ahCircleColor = 8;
			
			// aapt resource value: 7
			public const int ProgressWheel_ahDelayMillis = 7;
			
			// aapt resource value: 9
			public const int ProgressWheel_ahRadius = 9;
			
			// aapt resource value: 4
			public const int ProgressWheel_ahRimColor = 4;
			
			// aapt resource value: 5
			public const int ProgressWheel_ahRimWidth = 5;
			
			// aapt resource value: 6
			public const int ProgressWheel_ahSpinSpeed = 6;
			
			// aapt resource value: 0
			public const int ProgressWheel_ahText = 0;
			
			// aapt resource value: 1
			public const int ProgressWheel_ahTextColor = 1;
			
			// aapt resource value: 2
			public const int ProgressWheel_ahTextSize = 2;
			
			// aapt resource value: { 0x10100c4, 0x7f010006, 0x7f010007, 0x7f010008, 0x7f010009 }
			public static int[] RecyclerView = new int[] {
					16842948,
					2130771974,
					2130771975,
					2130771976,
					2130771977};
			
			// aapt resource value: 0
			public const int RecyclerView_android_orientation = 0;
			
			// aapt resource value: 1
			public const int RecyclerView_layoutManager = 1;
			
			// aapt resource value: 3
			public const int RecyclerView_reverseLayout = 3;
			
			// aapt resource value: 2
			public const int RecyclerView_spanCount = 2;
			
			// aapt resource value: 4
			public const int RecyclerView_stackFromEnd = 4;
			
			// aapt resource value: { 0x7f010003, 0x7f010004, 0x7f010005 }
			public static int[] SignInButton = new int[] {
					2130771971,
					2130771972,
					2130771973};
			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
