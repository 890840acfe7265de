using System;
using Android.Views;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	/// <summary>
	/// Each raise fills only the fields its event has; the rest keep their defaults.
	/// </summary>
	public class ActionBarDrawerEventArgs : EventArgs
	{
		public View DrawerView { get; set; }
		public float SlideOffset { get; set; }
		public int NewState { get; set; }
	}
}
