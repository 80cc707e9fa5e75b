/*
 * Extends ActionBarDrawerToggle so other code can subscribe to drawer close and open as C# events
 * carrying the drawer view. Each override runs the base handling first and then raises its event.
 */
using System;
using Android.App;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace RalriRa
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        /// <summary>
        /// The drawer view that just opened or closed, as passed to the toggle's callback.
        /// </summary>
        public View DrawerView { get; set; }
    }

    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public event EventHandler<ActionBarDrawerEventArgs> DrawerClosed;
        public event EventHandler<ActionBarDrawerEventArgs> DrawerOpened;

        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            // The event is null when nobody has subscribed, so it is raised only after this check.
            if (DrawerClosed != null)
                DrawerClosed(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
        }

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            if (DrawerOpened != null)
                DrawerOpened(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
        }
    }
}
