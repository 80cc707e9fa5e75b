// Stand-in for the Android Support libraries (RecyclerView, DrawerLayout, ActionBarDrawerToggle, TaskStackBuilder...).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    /// <summary>Binds every item of its adapter: one holder per item (OnCreateViewHolder + OnBindViewHolder), holder.ItemView as a child.</summary>
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layout;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        public RecyclerView(Context context) : base(context) { }

        public void SetAdapter(Adapter value)
        {
            if (adapter != null) adapter.Observers.Remove(this);
            adapter = value;
            if (adapter != null) adapter.Observers.Add(this);
            Bind();
        }
        /// <summary>
        /// removeAndRecycleExistingViews is ignored, and the whole list is rebuilt.
        /// </summary>
        public void SwapAdapter(Adapter value, bool removeAndRecycleExistingViews) => SetAdapter(value);
        public Adapter GetAdapter() => adapter;
        public void SetLayoutManager(LayoutManager value) => layout = value;
        public LayoutManager GetLayoutManager() => layout;
        public bool HasFixedSize { get; set; }

        /// <summary>
        /// Creates and binds a holder for every item at once, with no recycling, whereas Android's
        /// RecyclerView creates only enough holders for the visible items and reuses them.
        /// </summary>
        internal void Bind()
        {
            RemoveAllViews();
            foreach (var h in holders) h.position = -1;
            holders.Clear();
            int count = adapter?.ItemCount ?? 0;
            for (int i = 0; i < count; i++)
            {
                var h = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                h.position = i;
                h.ItemViewType = adapter.GetItemViewType(i);
                holders.Add(h);
                AddView(h.ItemView);
                adapter.OnBindViewHolder(h, i);
            }
        }

        internal void Rebind(int position)
        {
            if (position >= 0 && position < holders.Count) adapter.OnBindViewHolder(holders[position], position);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Observers = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => -1;
            public void NotifyDataSetChanged() { foreach (var r in Observers.ToArray()) r.Bind(); }
            public void NotifyItemChanged(int position) { foreach (var r in Observers.ToArray()) r.Rebind(position); }
            /// <summary>
            /// Insert, remove and range-change notices rebuild every holder instead of touching
            /// only the named positions, so earlier holders end up with position -1.
            /// </summary>
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int position = -1;
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView)); }
            public View ItemView { get; }
            public int AdapterPosition => position;
            public int LayoutPosition => position;
            public int Position => position;
            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }
        public int Orientation { get; }
    }

    public class CardView : FrameLayout { public CardView(Context context) : base(context) { } }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    /// <summary>One drawer: open/closed state, listeners told of each change.</summary>
    public class DrawerLayout : ViewGroup
    {
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        public DrawerLayout(Context context) : base(context) { }
        public bool Open { get; private set; }
        public int DrawerShadow { get; private set; }

        public interface IDrawerListener : Android.Runtime.IJavaObject
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }

        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);
        public void SetDrawerListener(IDrawerListener listener) { listeners.Clear(); if (listener != null) listeners.Add(listener); }
        public void SetDrawerShadow(int resId, int gravity) => DrawerShadow = resId;

        /// <summary>The drawer view: the last child (the one after the content).</summary>
        View Drawer => ChildCount > 1 ? GetChildAt(ChildCount - 1) : null;
        /// <summary>
        /// Only one open flag is kept, so the view or gravity asked about is ignored.
        /// </summary>
        public bool IsDrawerOpen(View drawerView) => Open;
        public bool IsDrawerOpen(int gravity) => Open;
        public void OpenDrawer(View drawerView) => Set(true, drawerView);
        public void OpenDrawer(int gravity) => Set(true, Drawer);
        public void CloseDrawer(View drawerView) => Set(false, drawerView);
        public void CloseDrawer(int gravity) => Set(false, Drawer);

        /// <summary>
        /// Opening or closing is instant: listeners get a full slide offset, then opened or closed,
        /// then state 0, with none of the in-between states that Android's animated drawer reports.
        /// </summary>
        void Set(bool open, View drawer)
        {
            if (Open == open) return;
            Open = open;
            foreach (var l in listeners.ToArray())
            {
                l.OnDrawerSlide(drawer, open ? 1f : 0f);
                if (open) l.OnDrawerOpened(drawer); else l.OnDrawerClosed(drawer);
                l.OnDrawerStateChanged(0);
            }
        }
    }

    public class SwipeRefreshLayout : ViewGroup { public SwipeRefreshLayout(Context context) : base(context) { } }

    public class SlidingPaneLayout : ViewGroup
    {
        public SlidingPaneLayout(Context context) : base(context) { }
        public bool IsSlideable => false;
        public bool IsOpen { get; private set; } = true;
        public bool SmoothSlideOpen() { IsOpen = true; return true; }
    }
}

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    /// <summary>Drawer toggle: listener of the DrawerLayout; the Home item (16908332) opens/closes the drawer.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        readonly Android.Support.V4.Widget.DrawerLayout drawer;
        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        { drawer = drawerLayout; }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
        public void SyncState() { }
        public void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != 16908332) return false;
            if (drawer.IsDrawerOpen((int)GravityFlags.Start)) drawer.CloseDrawer((int)GravityFlags.Start);
            else drawer.OpenDrawer((int)GravityFlags.Start);
            return true;
        }
    }

    /// <summary>Keeps the intents; GetPendingIntent wraps the last one (what a tap on the notification starts).</summary>
    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context context;
        readonly List<Intent> intents = new List<Intent>();
        TaskStackBuilder(Context context) { this.context = context; }
        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);
        /// <summary>
        /// Adds no parent activities, and the class is ignored.
        /// </summary>
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;
        public TaskStackBuilder AddNextIntent(Intent nextIntent) { intents.Add(nextIntent); return this; }
        /// <summary>
        /// Wraps only the last intent, whereas Android builds a PendingIntent for the whole stack;
        /// with no intents added, this throws ArgumentOutOfRangeException rather than Android's
        /// IllegalStateException.
        /// </summary>
        public Android.App.PendingIntent GetPendingIntent(int requestCode, int flags) =>
            Android.App.PendingIntent.GetActivity(context, requestCode, intents[intents.Count - 1], (Android.App.PendingIntentFlags)flags);
    }
}

// Namespaces the app only imports: one type each.
namespace Android.Support.V4.Content { public static class ContextCompat { } }
namespace Android.Support.V4.View { public static class GravityCompat { public const int Start = 8388611, End = 8388613; } }
namespace Android.Support.V7.App { public class ActionBar : Java.Lang.Object { } }
namespace Android.Support.V7.Util { public class SortedList : Java.Lang.Object { } }
namespace Android.Support.V7.View { public class Menu : Java.Lang.Object { } }
namespace Android.Support.V7.Graphics { public class Palette : Java.Lang.Object { } }
namespace Android.Support.Design.Widget { public class Snackbar : Java.Lang.Object { } }
namespace Android.Support.Multidex { public class MultiDexApplication : Java.Lang.Object { } }
