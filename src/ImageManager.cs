using System;

namespace RalriRa
{
	/// <summary>
	/// Built by the list adapters with the activity's resources and disposed with them; images
	/// themselves are loaded by Picasso.
	/// </summary>
	public class ImageManager : IDisposable
	{
		Android.Content.Res.Resources _resources;

		public ImageManager(Android.Content.Res.Resources resources)
		{
			_resources = resources;
		}

		public void Dispose()
		{
			_resources = null;
		}
	}
}
