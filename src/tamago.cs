/*
 * Shows one web page from the store's server in a WebView inside the app.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

using Android.Util;

namespace RalriRa
{
    [Activity(Label = "tamago" )]
    public class tamago : Android.App.Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.tamago);

            var webview = FindViewById<Android.Webkit.WebView>(Resource.Id.tamagoWeb);
            // A plain WebViewClient keeps link navigation inside this WebView instead of handing
            // it to a browser app.
            webview.SetWebViewClient(new Android.Webkit.WebViewClient());
            // JavaScript is off by default in a WebView, so the page's scripts run only because of
            // this line.
            webview.Settings.JavaScriptEnabled = true;
            webview.LoadUrl("https://www.shoestore.example/lanrono_2/webfolder/index.html");
        }
    }
}
