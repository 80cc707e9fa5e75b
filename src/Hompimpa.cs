/*
 * Declares an Android activity titled "Hompimpa" that sets no layout or views when created.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace RalriRa
{
    [Activity(Label="Hompimpa")]
	public class Hompimpa : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			// Android requires OnCreate overrides to call the base method, or the activity fails
			// to start.
			base.OnCreate(savedInstanceState);
		}
	}
}
