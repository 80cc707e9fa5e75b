/*
 * Shows the logged-in member's cart. OnCreate lays out the list, then awaits the cart lines for
 * the stored user name and keeps them in BagiDataKeranjang before binding the adapter. If the
 * fetch throws, InternetReconnect opens with this screen's name and this activity finishes.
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
	/// The member's single-pair cart: the lines stored by tambah_keranjang.
	/// </summary>
	[Activity(Label = "Keranjang")]
	public class Keranjang : Activity
	{
		RecyclerView _recyclerView;
		KeranjangMemberRecyclerViewAdapter _adapter;

		/// <summary>
		/// An async void OnCreate: the layout exists before the await, and the adapter is attached
		/// only after the data arrives.
		/// </summary>
		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.Keranjang_main);

			ActionBar.SetDisplayHomeAsUpEnabled(true);
			ActionBar.SetHomeButtonEnabled(true);

			_recyclerView = FindViewById<RecyclerView>(Resource.Id.keranjang_recyclerView);
			_recyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Vertical, false));

			AppPreferences ap = new AppPreferences(this);
			try
			{
				// A null result becomes an empty list, so the adapter is never given null.
				BagiDataKeranjang.Keranjang_isi_list = await Keranjang_isi_list.Ambil_Data_Keranjang(ap.getNamaUser()) ?? new List<Keranjang_isi_list_member>();
			}
			catch
			{
				var intent = new Intent(this, typeof(InternetReconnect));
				// The "activity" extra tells InternetReconnect which screen failed.
				intent.PutExtra("activity", "Keranjang");
				StartActivity(intent);
				Finish();
				// Returning after Finish keeps the code below from binding an adapter to a screen
				// that is closing.
				return;
			}
			_adapter = new KeranjangMemberRecyclerViewAdapter(BagiDataKeranjang.Keranjang_isi_list, Resources);
			_recyclerView.SetAdapter(_adapter);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home)
			{
				Finish();
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}
	}
}
