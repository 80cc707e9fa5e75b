/*
 * Shows a fixed screen built from its layout resource and clears any AndroidHUD progress overlay
 * once that layout is in place.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Macaw.UIComponents;
using System.Threading;
using Android.Graphics;
using AndroidHUD;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Support.V4.View;

using Newtonsoft.Json;
using RestSharp;
using static Macaw.UIComponents.MWTagView;
using RalriRa.KumpulanClass;
using Android.Database;
using Android.Provider;
using Syncfusion.SfDataGrid;
using Syncfusion.Data;
using Syncfusion.Linq;
using System.Timers;
using Timer = System.Timers.Timer;
using Newtonsoft.Json.Linq;
using Android.Support.V7.App;
using Android.Graphics.Drawables;
using System.Net.Http;
using Square.Picasso;
using Android.Support.V7.Widget;

namespace RalriRa
{
    /// <summary>
    /// The Activity attribute registers the class as an Android activity whose title bar shows the
    /// given label.
    /// </summary>
    [Activity(Label = "BIDBALANG")]
    public class BidBalangTutup : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.lyt__bidbalang_tutup);
            // Runs after SetContentView, so an overlay left showing by an earlier step stays
            // visible until this screen has its content.
            AndHUD.Shared.Dismiss(this);

        }
    }
}
