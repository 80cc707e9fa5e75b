// Resource ids of the T.I.M games (TIM, TimTunggu, TimTutup, TimService, GameTimPlay, GameTimV2).
namespace RalriRa
{
	public partial class Resource
	{
		public partial class Layout
		{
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
		}
		public partial class Id
		{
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
		}
		public partial class Drawable
		{
			public const int bggggg = 2131752001;
			public const int bghitamputiheiii = 2131752002;
			public const int btnClicked = 2131752003;
			public const int btn2Clicked = 2131752004;
			public const int btn3Clicked = 2131752005;
			public const int gradasi2 = 2131752006;
			public const int icon_lanrono_toples = 2131752007;
			public const int tim_bg = 2131752008;
			public const int tim_bg_2 = 2131752009;
		}
	}
}
