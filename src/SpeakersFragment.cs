using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace RalriRa
{
    // When this fragment is used in a project, the Activty attribute below is required 
    // to give a label (title) to the resulting action bar tab
    [Activity(Label = "FragmentTim")]
    public class SpeakersFragment : Fragment
    {
        /// <summary>
        /// Inflating with a null parent means the layout's root layout parameters are ignored; the
        /// view is returned for the fragment to attach itself.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment

            View view = inflater.Inflate(Resource.Layout.Speakers, null);

            // Each home tab repeats the same heading and picture setup, differing only in layout
            // and image.
            view.FindViewById<TextView>(Resource.Id.home_name).SetText(Resource.String.welcome_name);
            view.FindViewById<ImageView>(Resource.Id.home_image).SetImageResource(Resource.Drawable.speakers_image_home);

            return view;
        }
    }
}
