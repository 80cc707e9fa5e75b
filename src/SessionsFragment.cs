/*
 * Builds the sessions screen by inflating its layout, then filling the header text view with the
 * welcome string and the image view with the sessions picture.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace RalriRa
{
    public class SessionsFragment : Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment

            View view = inflater.Inflate(Resource.Layout.Sessions, null);

            // The inflated layout must contain both ids, because the lookups are dereferenced
            // without a null check.
            view.FindViewById<TextView>(Resource.Id.home_name).SetText(Resource.String.welcome_name);
            view.FindViewById<ImageView>(Resource.Id.home_image).SetImageResource(Resource.Drawable.sessions_image_home);

            return view;
        }
    }
}
