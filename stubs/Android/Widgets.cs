// Stand-in for Android.Widget (text, buttons, layouts, lists that bind their adapter's items as children, Toast).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Res = Android.Content.Res.Resources;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android widgets in memory. A text view raises TextChanged when its text changes. A
    /// compound button raises CheckedChange, and a radio button unchecks the other buttons through
    /// its enclosing RadioGroup. An adapter feeds an AdapterView, which rebuilds all of its
    /// children whenever the adapter's data changes. Toast only records its text in Device.Toasts.
    /// </summary>
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }

        /// <summary>The text; setting it raises TextChanged when it changes.</summary>
        public virtual string Text
        {
            get => text;
            set
            {
                var before = text;
                text = value ?? "";
                // This fires only when the text differs, unlike Android, whose setText notifies
                // text watchers even when the new text equals the old.
                if (before != text) TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text, 0, before.Length, text.Length));
            }
        }
        public string Hint { get; set; }
        public void SetText(int resid) => Text = Res.Current.GetString(resid);
        public void SetText(string value) => Text = value;
        public void Append(string value) => Text += value;
        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public Color? TextColor { get; private set; }
        public void SetTextColor(Color color) => TextColor = color;
        public PaintFlags PaintFlags { get; set; }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }

    public abstract class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }

        /// <summary>Raises CheckedChange when the value changes (also when code sets it).</summary>
        public virtual bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); OnCheckedSet(value); }
        }
        internal virtual void OnCheckedSet(bool value) { }
        public virtual void Toggle() => Checked = !Checked;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public override bool PerformClick()
        {
            // A disabled or hidden button ignores the click here and returns false. Android's
            // performClick toggles and runs the listener without checking either.
            if (!Enabled || Visibility != ViewStates.Visible) return false;
            Toggle();
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        /// <summary>A tap checks it (never unchecks); the RadioGroup unchecks the others.</summary>
        public override void Toggle() { if (!Checked) Checked = true; }
        internal override void OnCheckedSet(bool value)
        {
            if (!value) return;
            IViewParent p = Parent;
            while (p != null && !(p is RadioGroup)) p = (p as View)?.Parent;
            (p as RadioGroup)?.Checked(this);
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public Orientation Orientation { get; set; }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        /// <summary>
        /// This finds radio buttons nested in inner layouts too, but not inside another RadioGroup.
        /// Android's RadioGroup manages only its direct RadioButton children.
        /// </summary>
        IEnumerable<RadioButton> Radios(ViewGroup g)
        {
            for (int i = 0; i < g.ChildCount; i++)
            {
                var c = g.GetChildAt(i);
                if (c is RadioButton r) yield return r;
                else if (c is ViewGroup cg && !(c is RadioGroup)) foreach (var x in Radios(cg)) yield return x;
            }
        }
        /// <summary>Id of the checked RadioButton, -1 when none.</summary>
        public int CheckedRadioButtonId => Radios(this).FirstOrDefault(r => r.Checked)?.Id ?? -1;
        internal void Checked(RadioButton button)
        {
            foreach (var r in Radios(this).Where(r => r != button)) r.Checked = false;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(button.Id));
        }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>What was set last: a Bitmap, a resource id, a Drawable or a Uri (others null/0).</summary>
        public Bitmap ImageBitmap { get; private set; }
        public int ImageResource { get; private set; }
        public Drawable Drawable { get; private set; }
        public Android.Net.Uri ImageUri { get; private set; }
        /// <summary>The URL Picasso loaded into this view (set once fetched).</summary>
        public string LoadedUrl { get; internal set; }
        void Clear() { ImageBitmap = null; ImageResource = 0; Drawable = null; ImageUri = null; LoadedUrl = null; }
        public void SetImageBitmap(Bitmap bm) { Clear(); ImageBitmap = bm; Drawable = bm == null ? null : new BitmapDrawable(bm); }
        public void SetImageResource(int resId) { Clear(); ImageResource = resId; Drawable = resId == 0 ? null : Res.Current.GetDrawable(resId); }
        public void SetImageDrawable(Drawable d) { Clear(); Drawable = d; ImageBitmap = (d as BitmapDrawable)?.Bitmap; ImageResource = d?.ResourceId ?? 0; }
        public void SetImageURI(Android.Net.Uri uri) { Clear(); ImageUri = uri; ImageBitmap = uri == null ? null : BitmapFactory.DecodeFile(uri.Path); }
    }

    public sealed class Toast : Java.Lang.Object
    {
        Toast(string text, ToastLength duration) { Text = text; Duration = duration; }
        public string Text { get; }
        public ToastLength Duration { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(Res.Current.GetString(resId), duration);
        /// <summary>Records the text in Device.Toasts (the host reads it).</summary>
        public void Show() { lock (Device.Toasts) Device.Toasts.Add(Text); }
    }

    // ---- adapters ----

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action DataSetChanged;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke();
    }

    /// <summary>Wraps a .NET item as a Java object; ToString gives the item's text.</summary>
    sealed class JavaHolder : Java.Lang.Object
    {
        public readonly object Value;
        public JavaHolder(object value) { Value = value; }
        public override string ToString() => Value?.ToString();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) { object v = this[position]; return v as Java.Lang.Object ?? new JavaHolder(v); }
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly int resource;
        readonly List<T> items;
        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<T>()) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, objects.ToList()) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { this.context = context; resource = textViewResourceId; items = objects as List<T> ?? objects.ToList(); }
        public Context Context => context;
        public int DropDownViewResource { get; private set; }
        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;
        public override int Count => items.Count;
        public override T this[int position] => items[position];
        public override long GetItemId(int position) => position;
        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
        public void Clear() { items.Clear(); NotifyDataSetChanged(); }

        /// <summary>An item view: the app layout's first TextView (or a TextView for android's simple layouts) showing the item's text.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = Res.Current.NameOf("Layout", resource) != null ? LayoutInflater.From(context).Inflate(resource, parent, false) : new TextView(context) { Id = 16908308 };
            // A layout whose root is not a TextView gets its first nested TextView filled, and a
            // view with no TextView is returned unfilled. Android's ArrayAdapter throws an
            // IllegalStateException in that case.
            var tv = view as TextView ?? First(view);
            if (tv != null) tv.Text = items[position]?.ToString();
            return view;
        }
        static TextView First(View v)
        {
            if (v is TextView t) return t;
            if (v is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) { var f = First(g.GetChildAt(i)); if (f != null) return f; }
            return null;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        IAdapter adapter;
        protected AdapterView(Context context) : base(context) { }

        internal IAdapter RawAdapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.DataSetChanged -= Bind;
                adapter = value;
                if (adapter is BaseAdapter b) b.DataSetChanged += Bind;
                Bind();
            }
        }

        /// <summary>Binds every item of the adapter as a child view (GetView(position, null, this)).</summary>
        internal virtual void Bind()
        {
            RemoveAllViews();
            // This builds a child for every item at once and never passes a view to reuse, unlike
            // Android's ListView, which creates only the visible rows and recycles them.
            for (int i = 0; i < Count; i++) AddView(adapter.GetView(i, null, this));
            if (SelectedItemPosition >= Count) SelectedItemPosition = Count > 0 ? 0 : InvalidPosition;
        }

        public int Count => adapter?.Count ?? 0;
        public int SelectedItemPosition { get; protected set; } = InvalidPosition;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? adapter.GetItem(SelectedItemPosition) : null;

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>Selects a position; raises ItemSelected when it changes.</summary>
        public virtual void SetSelection(int position)
        {
            if (position < 0 || position >= Count || position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            RaiseSelected();
        }
        internal void RaiseSelected()
        {
            int p = SelectedItemPosition;
            if (p >= 0 && p < Count) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(p), p, adapter.GetItemId(p)));
        }

        /// <summary>A tap on item <paramref name="position"/>: raises ItemClick.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public override void AddView(View child, int index)
        {
            base.AddView(child, index);
            child.Click += (s, e) => { int p = IndexOfChild(child); if (p >= 0) PerformItemClick(child, p, adapter?.GetItemId(p) ?? p); };
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        public virtual T Adapter { get => (T)RawAdapter; set => RawAdapter = value; }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        readonly HashSet<int> checkedItems = new HashSet<int>();
        /// <summary>
        /// The state is recorded whatever the choice mode, while Android ignores this call when the
        /// list's choice mode is none.
        /// </summary>
        public void SetItemChecked(int position, bool value) { if (value) checkedItems.Add(position); else checkedItems.Remove(position); }
        public bool IsItemChecked(int position) => checkedItems.Contains(position);
    }

    public class ListView : AbsListView { public ListView(Context context) : base(context) { } }
    public class GridView : AbsListView { public GridView(Context context) : base(context) { } }

    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        bool initialPending;
        public Spinner(Context context) : base(context) { }

        /// <summary>Setting an adapter selects position 0 at once and raises ItemSelected for it later on the UI thread (as Android does after layout).</summary>
        public override ISpinnerAdapter Adapter
        {
            get => base.Adapter;
            set
            {
                SelectedItemPosition = InvalidPosition;
                base.Adapter = value;
                SelectedItemPosition = Count > 0 ? 0 : InvalidPosition;
                if (Count == 0 || initialPending) return;
                initialPending = true;
                Post(() => { if (!initialPending) return; initialPending = false; RaiseSelected(); });
            }
        }

        public override void SetSelection(int position) { if (initialPending && position == SelectedItemPosition) return; initialPending = false; base.SetSelection(position); }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Style
{
    public class StrikethroughSpan : Java.Lang.Object { }
}
