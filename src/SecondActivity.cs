/*
 * Shows one fixed screen: it inflates the second_main layout and writes a constant message into
 * the textView1 label, reading nothing from the launching intent or the saved bundle.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using RestSharp;
using Macaw.UIComponents;
using Android.Views;
using Android.Webkit;
using Newtonsoft.Json;
using Android.Support.V4.App;
using Android.Media;
using System.Net.Http;
using Android.Speech;
using Java.Lang;
using System.Security.Cryptography;

namespace RalriRa
{
    [Activity(Label = "Second Activity")]
    public class SecondActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set first, or FindViewById on the next line finds no view to
            // write into.
            SetContentView(Resource.Layout.second_main);
            FindViewById<TextView>(Resource.Id.textView1).Text = 
                "You clicked the button {0} times in the previous activity.";
        }
    }
}
