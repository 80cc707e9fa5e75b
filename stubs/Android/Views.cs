// Stand-in for Android.Views (View, ViewGroup, LayoutInflater, Window, menus): views hold state and raise their events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Res = Android.Content.Res.Resources;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Center = 17, Top = 48, Bottom = 80,
        Start = 8388611, End = 8388613,
    }

    public interface IViewParent : IJavaObject { }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public virtual int Id { get; set; } = NoId;
        public IViewParent Parent { get; internal set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;

        /// <summary>What the background was last set to: a colour, a resource id or a drawable.</summary>
        public Color? BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }
        public Drawable Background { get; set; }
        public void SetBackgroundColor(Color color) { BackgroundColor = color; BackgroundResource = 0; Background = new ColorDrawable(color); }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; BackgroundColor = null; Background = resid == 0 ? null : Res.Current.GetDrawable(resid); }
        public void SetBackgroundDrawable(Drawable d) { Background = d; BackgroundColor = null; BackgroundResource = d?.ResourceId ?? 0; }

        /// <summary>Measured size: no layout pass runs here, so it stays 0 (as on Android before layout).</summary>
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public float X { get; private set; }
        public void SetX(float value) => X = value;

        public event EventHandler Click;
        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        IOnClickListener clickListener;
        public void SetOnClickListener(IOnClickListener l) => clickListener = l;

        /// <summary>A tap: does nothing when disabled or not visible; else raises Click (and the click listener).</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick calls the listener even on a disabled or hidden view, because
            // its enabled check sits in touch handling; here those cases return false without
            // raising anything.
            if (!Enabled || Visibility != ViewStates.Visible) return false;
            bool handled = Click != null || clickListener != null;
            Click?.Invoke(this, EventArgs.Empty);
            clickListener?.OnClick(this);
            return handled;
        }

        public View FindViewById(int id) => id == NoId ? null : Find(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal virtual View Find(int id) => Id == id ? this : null;

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public bool Post(Action action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);
        /// <summary>
        /// Does nothing, since no drawing happens.
        /// </summary>
        public void Invalidate() { }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// Never raised here, since no layout pass runs.
        /// </summary>
        public event EventHandler GlobalLayout;
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            // An index past the end appends the child, where Android throws
            // IndexOutOfBoundsException.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            child.Parent = this;
        }
        public virtual void RemoveView(View child) { if (children.Remove(child)) child.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }

        internal override View Find(int id)
        {
            if (Id == id) return this;
            foreach (var c in children.ToArray()) { var v = c.Find(id); if (v != null) return v; }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    /// <summary>Builds view trees from Resources/layout/*.axml.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        public LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var xml = Res.Current.Layout(resource);
            // A layout id with no file yields an empty LinearLayout, where Android throws
            // Resources.NotFoundException.
            var view = xml == null ? new Android.Widget.LinearLayout(Context) : Build(xml);
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        View Build(XElement e)
        {
            if (e.Name.LocalName == "include")
            {
                var layout = (string)e.Attribute("layout") ?? "";
                var inner = Res.Current.Layout(Res.Current.ValueOf("Layout", layout.Substring(layout.IndexOf('/') + 1)));
                var iv = inner == null ? new Android.Widget.LinearLayout(Context) : Build(inner);
                Apply(iv, e);
                return iv;
            }
            var type = Resolve(e.Name.LocalName);
            if (type == null) Console.Error.WriteLine($"[stub] warning: unknown view element <{e.Name.LocalName}> (FrameLayout used)");
            // An unknown element becomes a FrameLayout, where Android's inflater throws
            // InflateException.
            var view = type == null ? new Android.Widget.FrameLayout(Context) : (View)Activator.CreateInstance(type, Context);
            Apply(view, e);
            if (view is ViewGroup group)
                foreach (var child in e.Elements().Where(c => c.Name.LocalName != "requestFocus"))
                    group.AddView(Build(child));
            return view;
        }

        /// <summary>
        /// Only id, visibility, enabled, text, hint and checked are applied; sizes, margins,
        /// gravity and every other attribute are ignored.
        /// </summary>
        static void Apply(View view, XElement e)
        {
            var r = Res.Current;
            string id = Res.Attr(e, "id"), text = Res.Attr(e, "text"), hint = Res.Attr(e, "hint"), vis = Res.Attr(e, "visibility");
            string enabled = Res.Attr(e, "enabled"), check = Res.Attr(e, "checked");
            if (id != null) { var name = id.Substring(id.IndexOf('/') + 1); var v = r.ValueOf("Id", name); if (v == 0) Console.Error.WriteLine($"[stub] warning: no Resource.Id.{name}"); view.Id = v == 0 ? View.NoId : v; }
            if (vis != null) view.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (enabled != null) view.Enabled = enabled != "false";
            if (view is Android.Widget.TextView tv)
            {
                if (text != null) tv.Text = r.Text(text);
                if (hint != null) tv.Hint = r.Text(hint);
            }
            if (check != null && view is Android.Widget.CompoundButton cb) cb.Checked = check == "true";
        }

        /// <summary>Element name → view class: short names in Android.Widget/Views/Webkit, full names (any case) in the stand-in or the app.</summary>
        static Type Resolve(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                var mine = typeof(View).Assembly;
                if (!name.Contains('.'))
                    t = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => mine.GetType(ns + name)).FirstOrDefault(x => x != null);
                else
                    t = new[] { mine, Res.Current.App }.Where(a => a != null).SelectMany(a => a.GetTypes())
                        .FirstOrDefault(x => string.Equals(x.FullName.Replace('+', '.'), name, StringComparison.OrdinalIgnoreCase));
                if (t != null && !typeof(View).IsAssignableFrom(t)) t = null;
                return types[name] = t;
            }
        }
    }

    public enum WindowFeatures { NoTitle = 1, ActionBar = 8 }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
    }

    public class Window : Java.Lang.Object
    {
        public Window(Context context) { Context = context; }
        public Context Context { get; }
        public List<WindowFeatures> Features { get; } = new List<WindowFeatures>();
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();
        /// <summary>
        /// Always accepted and returns true, even after content is set, where Android throws.
        /// </summary>
        public bool RequestFeature(WindowFeatures feature) { Features.Add(feature); return true; }
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public Drawable Background { get; private set; }

        /// <summary>The window's view tree: the content view of the activity or dialog that owns this window (null before SetContentView).</summary>
        public View DecorView
        {
            get
            {
                if (Context is Android.App.Activity a && a.Window == this) return a.ContentView;
                lock (Device.Dialogs) return Device.Dialogs.FirstOrDefault(d => d.Window == this)?.ContentView;
            }
        }
    }

    public interface IWindowManager : IJavaObject { Display DefaultDisplay { get; } }

    /// <summary>The device's one window manager (Activity.WindowManager returns it).</summary>
    public class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public static readonly WindowManagerImpl Instance = new WindowManagerImpl();
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) => outMetrics.SetTo(Res.Current.DisplayMetrics);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        string Title { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        int Size();
        IMenuItem GetItem(int index);
        void Clear();
    }

    /// <summary>Menu item (public: the host selects one through Activity.OnOptionsItemSelected).</summary>
    public class OptionsMenuItem : Java.Lang.Object, IMenuItem
    {
        public OptionsMenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public override string ToString() => Title;
    }

    public class OptionsMenu : Java.Lang.Object, IMenu
    {
        public List<OptionsMenuItem> Items { get; } = new List<OptionsMenuItem>();
        /// <summary>
        /// groupId and order are ignored, so items keep insertion order rather than Android's
        /// ordering by order value.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new OptionsMenuItem(itemId, title); Items.Add(i); return i; }
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public int Size() => Items.Count;
        public IMenuItem GetItem(int index) => Items[index];
        public void Clear() => Items.Clear();
    }

    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context) { }

        /// <summary>Adds the items of Resources/menu/name.xml (id, title) to the menu.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            var xml = Res.Current.Menu(menuRes);
            if (xml == null) return;
            // Every item element at any depth goes into this one menu, so groups and submenus are
            // flattened, and only id, title and visible are read.
            foreach (var item in xml.Descendants().Where(x => x.Name.LocalName == "item"))
            {
                var id = Res.Attr(item, "id") ?? "";
                var added = menu.Add(0, Res.Current.ValueOf("Id", id.Substring(id.IndexOf('/') + 1)), 0, Res.Current.Text(Res.Attr(item, "title")));
                if (Res.Attr(item, "visible") == "false") added.SetVisible(false);
            }
        }

        /// <summary>An empty options menu (the activity stand-in fills it through OnCreateOptionsMenu).</summary>
        public static IMenu NewMenu(Context context) => new OptionsMenu();

        /// <summary>Host helper: a menu item for an id (Android.Resource.Id.Home = 16908332 for the Up button).</summary>
        public static IMenuItem MenuItemFor(int id, string title = null) => new OptionsMenuItem(id, title ?? Res.IdName(id));
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object { }
}
