using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace RalriRa.Resources
{
	/// <summary>
	/// One catalogue row (CrewMemberItemView); a tap passes the row position to the adapter.
	/// </summary>
	public class CrewMemberItemViewHolder : RecyclerView.ViewHolder
	{
		public ImageView CrewMemberPhoto { get; private set; }
		public TextView CrewMemberName { get; private set; }
		public TextView RankAndPosting { get; private set; }
		public TextView Warna { get; private set; }
		public TextView Harga { get; private set; }

		public CrewMemberItemViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			CrewMemberPhoto = itemView.FindViewById<ImageView>(Resource.Id.crewMemberItem_Photo);
			CrewMemberName = itemView.FindViewById<TextView>(Resource.Id.crewMemberItem_Name);
			RankAndPosting = itemView.FindViewById<TextView>(Resource.Id.crewMemberItem_RankPosting);
			Warna = itemView.FindViewById<TextView>(Resource.Id.crewMemberItem_warna);
			Harga = itemView.FindViewById<TextView>(Resource.Id.crewMemberItem_harga);

			itemView.Click += (sender, e) => listener(AdapterPosition);
		}
	}
}

namespace RalriRa.Resources.Model
{
	/// <summary>
	/// TIM.cs imports this namespace; no type of it is used yet.
	/// </summary>
	static class ModelInfo
	{
	}
}
