/*
 * Event arguments that carry the drawer view, plus the matching handler delegate for action bar
 * drawer events.
 */
using System;
using Android.App;
using Android.Content.Res;
using Android.Views;
using AndroidX.DrawerLayout.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    public sealed class ActionBarDrawerEventArgs : EventArgs
    {
        public View Drawer { get; set; }
    }

    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
