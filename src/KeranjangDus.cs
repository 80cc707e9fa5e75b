/*
 * Shows the logged-in member's box cart. After laying out the list, it awaits the box cart lines
 * for the stored user name, keeps them in BagiDataKeranjangDUS and binds them to the list adapter.
 * If the fetch throws, InternetReconnect opens with "KeranjangDus" as its "activity" extra and
 * this screen finishes.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;

namespace RalriRa
{
	/// <summary>
	/// The member's box cart: the assortment lines stored by tambah_keranjang_dus.
	/// </summary>
	[Activity(Label = "Keranjang Dus")]
	public class KeranjangDus : Activity
	{
		RecyclerView _recyclerView;
		KeranjangDusMemberRecyclerViewAdapter _adapter;

		/// <summary>
		/// Async like the single-pair cart: the list is bound only once the awaited data is in.
		/// </summary>
		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.KeranjangDus_main);

			ActionBar.SetDisplayHomeAsUpEnabled(true);
			ActionBar.SetHomeButtonEnabled(true);

			_recyclerView = FindViewById<RecyclerView>(Resource.Id.keranjang_recyclerView);
			_recyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Vertical, false));

			AppPreferences ap = new AppPreferences(this);
			try
			{
				// A null from the fetch is replaced by an empty list, so the adapter always gets a
				// list.
				BagiDataKeranjangDUS.KeranjangDus_isi_list = await KeranjangDus_isi_list.Ambil_Data_Keranjang(ap.getNamaUser()) ?? new List<KeranjangDus_isi_list_member>();
			}
			catch
			{
				var intent = new Intent(this, typeof(InternetReconnect));
				intent.PutExtra("activity", "KeranjangDus");
				StartActivity(intent);
				Finish();
				// Stops here after finishing, so no adapter is attached.
				return;
			}
			_adapter = new KeranjangDusMemberRecyclerViewAdapter(BagiDataKeranjangDUS.KeranjangDus_isi_list, Resources);
			_recyclerView.SetAdapter(_adapter);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The up arrow simply closes the box cart.
			if (item.ItemId == Android.Resource.Id.Home)
			{
				Finish();
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}
	}
}
