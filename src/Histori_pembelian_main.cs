/*
 * Shows the logged-in member's purchase history as one of six lists, chosen by kategori ("1" or
 * "2") and halaman. Buttons, the sort spinner, the search button and every OnResume call muat.
 * muat picks one of six loaders, stores the returned list in the matching static holder, and swaps
 * in a new adapter over the same list. A row tap opens that list's detail screen with the row
 * position as "index", so the holder and the adapter must always hold the same list.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

namespace RalriRa
{
	/// <summary>
	/// Purchase history of the logged-in member: Konfirmasi (awaiting payment proof), Status (proof
	/// being checked) and Transaksi (processed/shipped), for retail ("1") and carton ("2") orders.
	/// Each page fills the holder its detail screen reads, and a row opens that detail with "index".
	/// </summary>
	[Activity (Label = "Histori Pembelian", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Histori_pembelian_main : Activity
	{
		RecyclerView _recyclerView;
		Spinner _spnUrutan;
		EditText _txtCari;
		AppPreferences ap;

		/// <summary>
		/// Starts on the retail confirmation page. kategori is only ever "1" or "2", and halaman is
		/// "Konfirmasi", "Status" or "Transaksi".
		/// </summary>
		string kategori = "1";
		string halaman = "Konfirmasi";
		/// <summary>
		/// Counts the loads started. muat uses it to drop results from loads that have been
		/// overtaken.
		/// </summary>
		int muatKe;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			ActionBar.SetHomeButtonEnabled (true);
			ActionBar.SetDisplayHomeAsUpEnabled (true);
			SetContentView (Resource.Layout.Histori_pembelian);

			ap = new AppPreferences (this);
			// Only an extra of exactly "2" selects carton orders. A missing or other value keeps
			// "1".
			if (Intent.GetStringExtra ("kategori") == "2")
				kategori = "2";

			_recyclerView = FindViewById<RecyclerView> (Resource.Id.recyclerView_Histori);
			_recyclerView.SetLayoutManager (new LinearLayoutManager (this));
			_txtCari = FindViewById<EditText> (Resource.Id.txtHistori_Cari);

			// The position is the sort code sent to the server: "0" newest first, "1" oldest first.
			_spnUrutan = FindViewById<Spinner> (Resource.Id.spnHistori_Urutan);
			var adapterA = new ArrayAdapter<string> (this, Android.Resource.Layout.SimpleSpinnerItem, new string[] { "Terbaru", "Terlama" });
			adapterA.SetDropDownViewResource (Android.Resource.Layout.SimpleSpinnerDropDownItem);
			_spnUrutan.Adapter = adapterA;
			// Changing the sort order reloads the page shown, keeping the category, the page and
			// the search text.
			_spnUrutan.ItemSelected += (b, c) => muat ();

			// Each button changes one of kategori or halaman and keeps the other, so for example
			// Status after Dus shows carton status orders.
			FindViewById<Button> (Resource.Id.btnHistoriKategoriRetail).Click += (b, c) => { kategori = "1"; muat (); };
			FindViewById<Button> (Resource.Id.btnHistoriKategoriDus).Click += (b, c) => { kategori = "2"; muat (); };
			FindViewById<Button> (Resource.Id.btnHistoriKonfirmasi).Click += (b, c) => { halaman = "Konfirmasi"; muat (); };
			FindViewById<Button> (Resource.Id.btnHistoriStatus).Click += (b, c) => { halaman = "Status"; muat (); };
			FindViewById<Button> (Resource.Id.btnHistoriTransaksi).Click += (b, c) => { halaman = "Transaksi"; muat (); };
			FindViewById<Button> (Resource.Id.btnHistori_Cari).Click += (b, c) => muat ();
		}

		// Reloaded on every return, so a confirmed or complained order shows its new state.
		protected override void OnResume ()
		{
			base.OnResume ();
			muat ();
		}

		/// <summary>
		/// Loads the shown page. Empty search text runs the loader without search; only the last
		/// load started replaces the holder and the list, so the index of a row always matches.
		/// </summary>
		async void muat ()
		{
			// Each load takes the next number. If load 3 is still waiting when load 4 starts, load
			// 3 sees 3 != 4 after its await and returns without touching the holder or the list.
			int ke = ++muatKe;
			Title = halaman + (kategori == "2" ? " Pembelian Dus" : " Pembelian");
			string user = ap.getNamaUser ();
			// A position of -1 when nothing is selected is raised to 0, so the server gets "0"
			// (newest first).
			string urutan = Math.Max (_spnUrutan.SelectedItemPosition, 0).ToString ();
			string sesuatu = _txtCari.Text;
			// Whitespace-only text counts as empty and uses the plain loader. Non-empty text is
			// passed to the search loader untrimmed.
			bool semua = sesuatu == null || sesuatu.Trim () == "";

			if (halaman == "Konfirmasi" && kategori == "1") {
				var list = semua ? await KonfirmasiPembelian_CrewManifest.GetAllCrewAsync (user, urutan) : await KonfirmasiPembelian_CrewManifest.GetAllCrewAsyncRinci (user, sesuatu, urutan);
				if (ke != muatKe) return;
				// The holder is filled before the adapter is swapped in, so an index from a row
				// tap always refers to this same list.
				BagiData2.CrewManifest = list;
				var adapter = new KonfirmasiPembelian_CrewMemberRecyclerViewAdapter (list, this.Resources);
				adapter.ItemClick += (b, i) => bukaDetil (typeof (KonfirmasiPembelian_CrewMemberProfileActivity), i);
				// The second argument recycles the old adapter's views instead of keeping them for
				// reuse.
				_recyclerView.SwapAdapter (adapter, true);
			} else if (halaman == "Konfirmasi") {
				var list = semua ? await KonfirmasiPembelian_CrewManifest_dus.GetAllCrewAsync (user, urutan) : await KonfirmasiPembelian_CrewManifest_dus.GetAllCrewAsyncRinci (user, sesuatu, urutan);
				// Same staleness check as the retail branch: a superseded carton load is
				// discarded.
				if (ke != muatKe) return;
				BagiData2_dus.CrewManifest = list;
				var adapter = new KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus (list, this.Resources);
				adapter.ItemClick += (b, i) => bukaDetil (typeof (KonfirmasiPembelian_CrewMemberProfileActivity_dus), i);
				_recyclerView.SwapAdapter (adapter, true);
			} else if (halaman == "Status" && kategori == "1") {
				var list = semua ? await StatusPembelian_CrewManifest.GetAllCrewAsync (user, urutan) : await StatusPembelian_CrewManifest.GetAllCrewAsyncRinci (user, sesuatu, urutan);
				if (ke != muatKe) return;
				// The Status pages use BagiData and BagiData_dus, while the Konfirmasi pages use
				// BagiData2 and BagiData2_dus.
				BagiData.CrewManifest = list;
				var adapter = new StatusPembelian_CrewMemberRecyclerViewAdapter (list, this.Resources);
				adapter.ItemClick += (b, i) => bukaDetil (typeof (StatusPembelian_CrewMemberProfileActivity), i);
				_recyclerView.SwapAdapter (adapter, true);
			} else if (halaman == "Status") {
				var list = semua ? await StatusPembelian_CrewManifest_dus.GetAllCrewAsync (user, urutan) : await StatusPembelian_CrewManifest_dus.GetAllCrewAsyncRinci (user, sesuatu, urutan);
				if (ke != muatKe) return;
				BagiData_dus.CrewManifest = list;
				var adapter = new StatusPembelian_CrewMemberRecyclerViewAdapter_dus (list, this.Resources);
				adapter.ItemClick += (b, i) => bukaDetil (typeof (StatusPembelian_CrewMemberProfileActivity_dus), i);
				_recyclerView.SwapAdapter (adapter, true);
			} else if (kategori == "1") {
				var list = semua ? await TransaksiPembelian_CrewManifest.GetAllCrewAsync (user, urutan) : await TransaksiPembelian_CrewManifest.GetAllCrewAsyncRinci (user, sesuatu, urutan);
				if (ke != muatKe) return;
				BagiData3.CrewManifest = list;
				var adapter = new TransaksiPembelian_CrewMemberRecyclerViewAdapter (list, this.Resources);
				adapter.ItemClick += (b, i) => bukaDetil (typeof (TransaksiPembelian_CrewMemberProfileActivity), i);
				_recyclerView.SwapAdapter (adapter, true);
			} else {
				// The final else covers halaman "Transaksi" with kategori "2".
				var list = semua ? await TransaksiPembelian_CrewManifest_dus.GetAllCrewAsync (user, urutan) : await TransaksiPembelian_CrewManifest_dus.GetAllCrewAsyncRinci (user, sesuatu, urutan);
				if (ke != muatKe) return;
				BagiData3_dus.CrewManifest = list;
				var adapter = new TransaksiPembelian_CrewMemberRecyclerViewAdapter_dus (list, this.Resources);
				adapter.ItemClick += (b, i) => bukaDetil (typeof (TransaksiPembelian_CrewMemberProfileActivity_dus), i);
				_recyclerView.SwapAdapter (adapter, true);
			}
		}

		/// <summary>
		/// The only extra the detail screen gets is the row position under "index". Everything else
		/// comes from the holder.
		/// </summary>
		void bukaDetil (Type detil, int position)
		{
			var intent = new Intent (this, detil);
			intent.PutExtra ("index", position);
			StartActivity (intent);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// The action bar's up arrow closes this screen and returns to the one that opened it.
			if (item.ItemId == Android.Resource.Id.Home) {
				Finish ();
				return true;
			}
			return base.OnOptionsItemSelected (item);
		}
	}
}
