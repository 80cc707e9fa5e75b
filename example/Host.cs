/*
 * Drives the app from outside, as a user would, through the static Device object. Launch starts
 * the assembly that holds RalriRa.Resource. Find turns an id name into its number and searches
 * open dialog content first, then the top activity's decor view. Tap, Type, Back, Answer,
 * TapNotification and Push each act and then call Idle, so the next read sees a settled screen.
 * Screen prints that screen as indented text. Every access to views goes through Device.Run. The
 * only state kept between calls is toastsSeen, which lets each Screen print only the toasts that
 * are new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Res = Android.Content.Res.Resources;

namespace RalriRa.Example
{
    // The host's part: starts the app's launcher on the Android stand-in, finds views by id name, taps and types as a user
    // would, waits until the app is idle, and prints what the screen shows.
    public class Host
    {
        /// <summary>
        /// Upper bound handed to Device.WaitIdle by every Idle call, whether it comes after an
        /// action or before a Screen dump.
        /// </summary>
        public static readonly TimeSpan Limit = TimeSpan.FromSeconds(40);

        public void Launch(Intent intent = null)
        {
            // The assembly that holds the generated Resource class is the one launched, so the
            // launcher activity comes from the app itself and not from this project.
            Device.Launch(typeof(RalriRa.Resource).Assembly, intent);
            Idle();
        }

        public void Idle() => Device.WaitIdle(Limit);

        public Activity Top => Device.Top;

        // Roots a user can see, topmost first: open dialogs, then the top activity.
        IEnumerable<View> Roots()
        {
            // The list is built with ToList inside Run, so the dialogs are read during the Run
            // call and not later, when the caller iterates. Dialogs without a content view are
            // dropped, and Reverse puts the last-listed dialog first.
            var dialogs = Device.Run(() => Device.Dialogs.Select(d => d.ContentView).Where(v => v != null).Reverse().ToList());
            foreach (var d in dialogs) yield return d;
            var top = Device.Top;
            if (top?.Window?.DecorView != null) yield return top.Window.DecorView;
        }

        /// <summary>
        /// Walks depth-first in pre-order: a parent comes before its children, and children come in
        /// index order. Find, TryMenu and their searches rely on this order for "first match".
        /// </summary>
        public static IEnumerable<View> Tree(View v)
        {
            yield return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (var c in Tree(g.GetChildAt(i))) yield return c;
        }

        public View Find(string name)
        {
            var id = Res.IdValue(name);
            // There are two passes over the same roots. The first pass wants a visible view with
            // the id. The second accepts an invisible or gone one. So if a hidden view and a
            // visible view share an id, the visible one wins even when it comes later in the tree.
            var view = Device.Run(() => Roots().SelectMany(Tree).FirstOrDefault(v => v.Id == id && v.Visibility == ViewStates.Visible)
                ?? Roots().SelectMany(Tree).FirstOrDefault(v => v.Id == id));
            // A name that resolves but has no view on any root throws here. Program's loop prints
            // the message.
            return view ?? throw new ArgumentException("no view " + name + " on the screen");
        }

        /// <summary>
        /// The cast throws InvalidCastException when the found view is not a T.
        /// </summary>
        public T Find<T>(string name) where T : View => (T)Find(name);

        public void Tap(string target)
        {
            // A '#' splits the target into a list id and an item index, as in "list#2". Without it
            // the target is a plain view or menu item.
            var at = target.IndexOf('#');
            // The menu path is tried only when there is no '#', the name resolves to a nonzero id,
            // and the top activity has a decor view. TryMenu declines when any view carries the
            // id, so views win over menu items.
            if (at < 0 && Res.IdValue(target) != 0 && Device.Run(() => Device.Top?.Window?.DecorView != null) && TryMenu(target)) { Idle(); return; }
            if (at < 0) Device.Run(() => Find(target).PerformClick());
            else
            {
                var list = Find(target.Substring(0, at));
                // A non-numeric index throws FormatException here, before anything on the screen
                // is touched.
                var n = int.Parse(target.Substring(at + 1));
                Device.Run(() =>
                {
                    // A Spinner takes the index as its selection. An AdapterView gets an item
                    // click with the child at n, passing n as both position and id. Any other
                    // group has its n-th child clicked directly.
                    if (list is Spinner s) s.SetSelection(n);
                    else if (list is AdapterView a) a.PerformItemClick(((ViewGroup)a).GetChildAt(n), n, n);
                    else ((ViewGroup)list).GetChildAt(n).PerformClick();
                });
            }
            Idle();
        }

        // A menu item of the top activity's options menu, when no view has that id.
        bool TryMenu(string name)
        {
            var id = Res.IdValue(name);
            // Any view in any root with the id means the tap is meant for that view, so the menu
            // is not tried.
            if (Device.Run(() => Roots().SelectMany(Tree).Any(v => v.Id == id))) return false;
            return Device.Run(() => Device.SelectMenuItem(id));
        }

        public void Type(string name, string text)
        {
            // The whole text is replaced in one assignment rather than typed key by key. Any
            // TextView subclass, such as an EditText, works.
            Device.Run(() => Find<TextView>(name).Text = text);
            Idle();
        }

        public void Back()
        {
            Device.Back();
            Idle();
        }

        // Answers the pending camera or gallery intent with a file.
        public void Answer(string path)
        {
            // A relative path is resolved against the process's current directory before it is
            // handed over.
            Device.AnswerPending(System.IO.Path.GetFullPath(path));
            Idle();
        }

        public void TapNotification(int id)
        {
            Device.TapNotification(id);
            Idle();
        }

        // A push message from the messaging service, delivered to the app's listener.
        public void Push(string message)
        {
            // The message travels in the bundle under the key "message".
            var data = new Android.OS.Bundle();
            data.PutString("message", message);
            Device.DeliverPush("host", data);
            Idle();
        }

        /// <summary>
        /// Only flips the flag. It does not wait for idle, so the app's reaction shows up at the
        /// next action or Screen.
        /// </summary>
        public void Network(bool on) => Device.NetworkConnected = on;

        /// <summary>
        /// Reads inside Run but does not call Idle first.
        /// </summary>
        public string Text(string name) => Device.Run(() => Find<TextView>(name).Text);

        /// <summary>
        /// How many entries of Device.Toasts earlier Screen calls have already printed.
        /// </summary>
        int toastsSeen;

        // The screen as text; toasts are those shown since the last time.
        public string Screen()
        {
            // Waits first, so the dump reflects the results of whatever was just done.
            Idle();
            return Device.Run(() =>
            {
                var sb = new StringBuilder();
                var top = Device.Top;
                // The header names the top activity's class and its action bar title, falling back
                // to the activity title.
                sb.AppendLine("== " + (top == null ? "(no activity)" : top.GetType().Name + " \"" + (top.ActionBar?.Title ?? top.Title) + "\""));
                foreach (var d in Device.Dialogs.ToList())
                {
                    sb.AppendLine("-- dialog");
                    if (d.ContentView != null) Dump(d.ContentView, sb, "  ");
                }
                // The "-- activity" separator is written only when dialogs were listed above it.
                if (top?.Window?.DecorView != null) { if (Device.Dialogs.Count > 0) sb.AppendLine("-- activity"); Dump(top.Window.DecorView, sb, "  "); }
                foreach (var n in Device.Notifications) sb.AppendLine("notification " + n.Key + ": " + n.Value.ContentTitle + " - " + n.Value.ContentText);
                if (Device.PendingForResult != null) sb.AppendLine("waiting for: " + Device.PendingForResult.Action);
                foreach (var i in Device.StartedIntents) sb.AppendLine("started: " + i.Action + " " + i.Data);
                // Device.Toasts is read and counted under its own lock, so the skip and the new
                // count come from the same snapshot. For example, with 3 seen and 5 present,
                // toasts 4 and 5 print and toastsSeen becomes 5.
                lock (Device.Toasts)
                {
                    foreach (var t in Device.Toasts.Skip(Math.Min(toastsSeen, Device.Toasts.Count))) sb.AppendLine("toast: " + t);
                    toastsSeen = Device.Toasts.Count;
                }
                if (Device.HudShowing) sb.AppendLine("hud: " + Device.LastHud);
                // TrimEnd drops the trailing newline left by the last AppendLine.
                return sb.ToString().TrimEnd();
            });
        }

        /// <summary>
        /// A Gone view and its whole subtree are skipped. Newlines in the text are escaped so each
        /// view stays on one line.
        /// </summary>
        static void Dump(View v, StringBuilder sb, string indent)
        {
            if (v.Visibility == ViewStates.Gone) return;
            var name = Res.IdName(v.Id);
            var text = (v as TextView)?.Text;
            var line = indent + v.GetType().Name + (name != null ? " [" + name + "]" : "")
                + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"")
                + (v.BackgroundResource != 0 ? " {" + Res.Current.NameOf("Drawable", v.BackgroundResource) + "}" : "")
                + (v is CompoundButton c && c.Checked ? " (checked)" : "")
                + (!v.Enabled ? " (disabled)" : "")
                + (v.Visibility == ViewStates.Invisible ? " (invisible)" : "");
            // Unnamed, textless leaf views are not printed. Their children, if any, are still
            // visited below with deeper indentation.
            if (name != null || !string.IsNullOrEmpty(text) || v is ViewGroup g && g.ChildCount > 0) sb.AppendLine(line);
            if (v is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++) Dump(group.GetChildAt(i), sb, indent + "  ");
        }
    }
}
