/*
 * Builds the what's-on screen from its own layout, putting the white-variant welcome string in the
 * header text view and the what's-on picture in the image view.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace RalriRa
{
    public class WhatsOnFragment : Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment

            View view = inflater.Inflate(Resource.Layout.FragmentWhatsOn, null);

            // Uses the same header ids as the sessions screen, so this layout must define them as
            // well.
            view.FindViewById<TextView>(Resource.Id.home_name).SetText(Resource.String.welcome_name_white);
            view.FindViewById<ImageView>(Resource.Id.home_image).SetImageResource(Resource.Drawable.whatsOn_image_home);

            return view;
        }
    }
}
