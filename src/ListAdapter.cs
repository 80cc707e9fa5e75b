/*
 * Grid adapter for a list of pilihanMenu. Each cell shows the item's judul and the drawable named
 * by its imageSource, loaded through Picasso at 120 by 120. Rows reuse convertView when the grid
 * offers one.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Net.Http;
using Square.Picasso;

namespace RalriRa
{
	[Activity (Label = "ListAdapter")]			
	public class ListAdapter : BaseAdapter<pilihanMenu>
	{
		public List<pilihanMenu> items;
		Context context;
		public ListAdapter(Activity context, List<pilihanMenu> items) : base()
		{            
			this.context = context;
			this.items = items;
		}
		/// <summary>
		/// The id is just the position, so ids change if the list is reordered.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		public override pilihanMenu this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			if (view == null) // no view to re-use, create new
				view = LayoutInflater.From(context).Inflate(Resource.Layout.gridview, null, false);
			view.FindViewById<TextView> (Resource.Id.grid_txt).Text = items[position].judul;
			ImageView image =  view.FindViewById<ImageView> (Resource.Id.grid_image);

			// Finds the drawable by field name through reflection, so imageSource must equal a
			// Resource.Drawable field name exactly, e.g. "cart_ic". An unknown name makes GetField
			// return null, and the call then throws.
			int resource = (int)typeof(Resource.Drawable).GetField(items[position].imageSource).GetValue(null);
			Picasso.With (context).Load (resource).Resize(120, 120).Into (image);
			return view;
		}
	}
}
