// Stand-in for Square.Picasso, AndHUD, Macaw.UIComponents, Syncfusion and Android.Webkit: images are fetched over HTTP for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Res = Android.Content.Res.Resources;

namespace Android.Graphics
{
    /// <summary>Loads image bytes (http(s) URL, file path/URL) on a worker thread and hands the decoded bitmap to the UI thread; counted as UI work in flight.</summary>
    static class ImageFetch
    {
        // Each load blocks its own thread; the web requests' async parts need free pool threads (a gallery loads 18 at once).
        static ImageFetch() => ThreadPool.SetMinThreads(32, 32);

        public static void Start(Func<byte[]> load, string what, Action<Bitmap> done)
        {
            var ui = Android.OS.Looper.MainLooper.Context;
            ui.OperationStarted();
            new Thread(() =>
            {
                Bitmap bmp = null;
                try
                {
                    var bytes = load();
                    bmp = bytes == null ? null : BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                    if (bmp == null) Console.Error.WriteLine($"[stub] image not decodable: {what}");
                }
                catch (Exception e) { Console.Error.WriteLine($"[stub] image load failed: {what}: {e.Message}"); }
                ui.Post(__ => { try { done(bmp); } finally { ui.OperationCompleted(); } }, null);
            }) { IsBackground = true }.Start();
        }

        public static byte[] Url(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                using (var wc = new WebClient()) return wc.DownloadData(url);
            var path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            return File.ReadAllBytes(path);
        }
    }
}

namespace Square.Picasso
{
    public interface ITransformation : IJavaObject
    {
        Bitmap Transform(Bitmap source);
        string Key { get; }
    }

    public class Picasso : Java.Lang.Object
    {
        static readonly Picasso instance = new Picasso();
        public static Picasso With(Context context) => instance;
        public RequestCreator Load(string path) => new RequestCreator(() => ImageFetch.Url(path), path);
        public RequestCreator Load(int resourceId) => new RequestCreator(() => File.ReadAllBytes(Res.Current.DrawablePath(resourceId) ?? throw new FileNotFoundException("drawable #" + resourceId)), "@drawable/" + Res.Current.NameOf("Drawable", resourceId)) { resourceId = resourceId };
        public RequestCreator Load(Java.IO.File file) => Load(file.AbsolutePath);
        public RequestCreator Load(Android.Net.Uri uri) => Load(uri.ToString());
    }

    /// <summary>One image request: Into fetches, resizes, transforms and sets the ImageView (the last request for a view wins).</summary>
    public class RequestCreator : Java.Lang.Object
    {
        static readonly Dictionary<ImageView, RequestCreator> current = new Dictionary<ImageView, RequestCreator>();
        readonly Func<byte[]> load;
        readonly string what;
        internal int resourceId;
        int width, height, placeholder, error;
        readonly List<ITransformation> transformations = new List<ITransformation>();
        internal RequestCreator(Func<byte[]> load, string what) { this.load = load; this.what = what; }

        public RequestCreator Resize(int targetWidth, int targetHeight) { width = targetWidth; height = targetHeight; return this; }
        /// <summary>
        /// Does nothing here, whereas Picasso scales the image to cover the Resize bounds and crops
        /// the overflow.
        /// </summary>
        public RequestCreator CenterCrop() => this;
        public RequestCreator Placeholder(int placeholderResId) { placeholder = placeholderResId; return this; }
        public RequestCreator Error(int errorResId) { error = errorResId; return this; }
        public RequestCreator Transform(ITransformation transformation) { transformations.Add(transformation); return this; }

        public void Into(ImageView target)
        {
            lock (current) current[target] = this;
            if (placeholder != 0) target.SetImageResource(placeholder);
            // There is no memory or disk cache, so each Into fetches and decodes again; Picasso
            // reuses a cached bitmap for a repeated request.
            ImageFetch.Start(load, what, bmp =>
            {
                lock (current) { if (!current.TryGetValue(target, out var last) || last != this) return; current.Remove(target); }
                try
                {
                    if (bmp == null) throw new IOException("no image");
                    if (width > 0 && height > 0) bmp = Bitmap.CreateScaledBitmap(bmp, width, height, true);
                    foreach (var t in transformations) bmp = t.Transform(bmp);
                    bmp.ResourceId = resourceId;
                    target.SetImageBitmap(bmp);
                    target.LoadedUrl = what;
                }
                catch (Exception e)
                {
                    if (bmp != null) Console.Error.WriteLine($"[stub] picasso: {what}: {e.Message}");
                    if (error != 0) target.SetImageResource(error);
                }
            });
        }
    }
}

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear = 2, Black = 3 }

    /// <summary>The one HUD: what it shows goes to Device.LastHud / Huds / HudShowing (safe from any thread).</summary>
    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();
        readonly object gate = new object();
        AndHUD() { Device.ActivityDestroyed += a => ContextFinished(a); }
        Context owner;
        int shown;

        void Put(Context context, string status, TimeSpan? timeout)
        {
            int mine;
            lock (gate)
            {
                owner = context;
                mine = ++shown;
                lock (Device.Huds) Device.Huds.Add(status);
                Device.HudShowing = true;
            }
            if (timeout.HasValue)
            {
                Timer timer = null;
                timer = new Timer(_ => { timer.Dispose(); lock (gate) if (shown == mine) Device.HudShowing = false; }, null, (long)Math.Max(0, timeout.Value.TotalMilliseconds), Timeout.Infinite);
            }
        }

        /// <summary>
        /// Progress, mask type, centering and both callbacks are ignored and nothing is drawn, so
        /// clickCallback and cancelCallback never run; AndHUD shows a dialog that can call them.
        /// </summary>
        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
            Action clickCallback = null, bool centered = true, Action cancelCallback = null) => Put(context, status, timeout);
        public void ShowSuccessWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null) => Put(context, status, timeout);
        public void ShowErrorWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null) => Put(context, status, timeout);
        public void ShowToast(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, bool centered = true, Action clickCallback = null, Action cancelCallback = null) => Put(context, status, timeout);

        /// <summary>Hides the HUD, whatever context it was shown with.</summary>
        public void Dismiss(Context context = null) { lock (gate) { shown++; owner = null; Device.HudShowing = false; } }

        /// <summary>An activity that is destroyed takes its HUD with it (it must not stay over the next screen).</summary>
        void ContextFinished(Context context) { lock (gate) if (owner != null && owner == context) Dismiss(); }
    }

    public partial class Resource
    {
        public class Attribute { public static int ahBarColor, ahBarLength, ahBarWidth, ahCircleColor, ahDelayMillis, ahRadius, ahRimColor, ahRimWidth, ahSpinSpeed, ahText, ahTextColor, ahTextSize; }
        public class Drawable { public static int ic_errorstatus, ic_successstatus, roundedbg, roundedbgdark; }
        public class Id { public static int loadingImage, loadingProgressBar, loadingProgressWheel, textViewStatus; }
        public class Layout { public static int loading, loadingimage, loadingprogress; }
        public class String { public static int library_name; }
        public class Styleable
        {
            public static int[] ProgressWheel;
            public static int ProgressWheel_ahBarColor, ProgressWheel_ahBarLength, ProgressWheel_ahBarWidth, ProgressWheel_ahCircleColor, ProgressWheel_ahDelayMillis, ProgressWheel_ahRadius,
                ProgressWheel_ahRimColor, ProgressWheel_ahRimWidth, ProgressWheel_ahSpinSpeed, ProgressWheel_ahText, ProgressWheel_ahTextColor, ProgressWheel_ahTextSize;
        }
    }
}

namespace Macaw.UIComponents
{
    /// <summary>Image slider: LoadImageList fetches the URLs over HTTP and raises ImagesLoaded (UI thread) when all are in; LoadImage shows the current one.</summary>
    public class MultiImageView : ImageView
    {
        public MultiImageView(Context context) : base(context) { }
        public Bitmap SliderSelectedIcon { get; set; }
        public Bitmap SliderUnselectedIcon { get; set; }
        public int SliderIconWidth { get; private set; }
        public int SliderIconHeight { get; private set; }
        public void SetSliderIconDimensions(int width, int height) { SliderIconWidth = width; SliderIconHeight = height; }
        public string[] Urls { get; private set; } = new string[0];
        public Bitmap[] Images { get; private set; } = new Bitmap[0];
        public int CurrentIndex { get; set; }
        public event EventHandler ImagesLoaded;
        public event EventHandler ZoomImageEvent;

        public void LoadImageList(string[] urls)
        {
            var list = Urls = urls ?? new string[0];
            var images = Images = new Bitmap[list.Length];
            CurrentIndex = 0;
            int left = list.Length;
            if (left == 0) { Post(() => ImagesLoaded?.Invoke(this, EventArgs.Empty)); return; }
            for (int i = 0; i < list.Length; i++)
            {
                int k = i;
                ImageFetch.Start(() => ImageFetch.Url(list[k]), list[k], bmp => { images[k] = bmp; if (--left == 0 && Images == images) ImagesLoaded?.Invoke(this, EventArgs.Empty); });
            }
        }

        public void LoadImage()
        {
            if (CurrentIndex < 0 || CurrentIndex >= Images.Length) return;
            SetImageBitmap(Images[CurrentIndex]);
            LoadedUrl = Urls[CurrentIndex];
        }

        /// <summary>A zoom gesture (the host may call it).</summary>
        public void Zoom() => ZoomImageEvent?.Invoke(this, EventArgs.Empty);
    }

    public class MWTagView : Android.Views.View { public MWTagView(Context context) : base(context) { } }

    public partial class Resource
    {
        public class String { public static int ApplicationName, Hello; }
    }
}

namespace Macaw.UIComponents.Common { public class MultiImageSource : Java.Lang.Object { } }

namespace Syncfusion.SfDataGrid
{
    public class SfDataGrid : global::Android.Views.ViewGroup
    {
        public SfDataGrid(global::Android.Content.Context context) : base(context) { }
    }
}

namespace Syncfusion.SfDataGrid.Android
{
    public partial class Resource
    {
        public class Drawable
        {
            public static int Ascending, Descending, Drag_and_Drop_Icon, DragDown, DragUp, error2, FirstPageIcon, GroupCollapse, GroupExpander, GroupIcon_Android,
                LastPageIcon, NextPageIcon, PrevPageIcon, ResizingIcon, Sort, SortDescending;
        }
        public class Layout { public static int ScrollViewer; }
        public class String { public static int library_name; }
    }
}

namespace Syncfusion.Data
{
    public partial class Resource { public class String { public static int library_name; } }
}

namespace Syncfusion.Linq { public static class QueryableExtensions { } }

namespace Android.Webkit
{
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient Client { get; private set; }
        public string Url { get; private set; }
        public void SetWebViewClient(WebViewClient client) => Client = client;
        /// <summary>
        /// Only records the URL: no page is fetched and the client given to SetWebViewClient is
        /// never called, while Android loads the page and reports to the client.
        /// </summary>
        public void LoadUrl(string url) => Url = url;
    }

    public class WebViewClient : Java.Lang.Object { }

    public class WebSettings : Java.Lang.Object
    {
        public enum RenderPriority { Normal = 0, High = 1, Low = 2 }
        public bool JavaScriptEnabled { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public RenderPriority Priority { get; private set; }
        public void SetRenderPriority(RenderPriority priority) => Priority = priority;
    }
}
