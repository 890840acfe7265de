/*
 * Event data that carries a drawer view, its slide offset and its new state number.
 */
using System;
using Android.Views;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }
    }
}
