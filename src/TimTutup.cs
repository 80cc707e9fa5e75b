/*
 * An activity with no logic of its own. It shows layout25 and dismisses any AndHUD overlay that is
 * still up when it is created.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using RalriRa;
using System.IO;
using Android.Content.PM;
using Android.Net;
using AndroidHUD;
using Java.Lang;
using Exception = System.Exception;
using Uri = Android.Net.Uri;
using File = Java.IO.File;
using Java.Interop;
using Newtonsoft.Json;
using Org.Json;
using Toast = Android.Widget.Toast;
using Android.Content.Res;
using Android.Media;
using Android.Preferences;
using Android.Graphics;
using Android.Views;
using Android.Provider;
using Syncfusion.SfDataGrid;
using static Android.Support.V4.Widget.SwipeRefreshLayout;
using RestSharp;
using Android.Support.V7.App;
using Android.Runtime;

namespace RalriRa
{
    [Activity (Label = "TOMBOL INDONESIA MAKMUR")]			
    public class TimTutup : Activity
    {
        protected override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
            SetContentView (Resource.Layout.layout25);

            // Runs on every creation, after the layout is in place, so that an overlay left by a
            // previous screen does not stay over this one.
            AndroidHUD.AndHUD.Shared.Dismiss(this);
			
        }
    }
}
