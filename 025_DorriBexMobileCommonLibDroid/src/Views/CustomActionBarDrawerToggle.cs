/*
 * Extends the AndroidX action-bar drawer toggle to raise C# events for each drawer callback. Each
 * override first raises its event, passing an ActionBarDrawerEventArgs that carries only the
 * values that callback receives. It then calls the base method so the toggle's own icon and state
 * handling still runs. Subscribers therefore always see the event before the base handling.
 */
using Android.App;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Android.Views;
using AndroidX.DrawerLayout.Widget;
using ActionBarDrawerToggle = AndroidX.AppCompat.App.ActionBarDrawerToggle;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	public class CustomActionBarDrawerToggle : ActionBarDrawerToggle
	{
		public CustomActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) : base(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
		{
		}

		public event ActionBarDrawerChangedEventHandler DrawerClosed;
		public event ActionBarDrawerChangedEventHandler DrawerOpened;
		public event ActionBarDrawerChangedEventHandler DrawerSlide;
		public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

		public override void OnDrawerClosed(View drawerView)
		{
			DrawerClosed?.Invoke(this, new ActionBarDrawerEventArgs{DrawerView = drawerView});
			base.OnDrawerClosed(drawerView);
		}

		public override void OnDrawerOpened(View drawerView)
		{
			DrawerOpened?.Invoke(this, new ActionBarDrawerEventArgs{DrawerView = drawerView});
			base.OnDrawerOpened(drawerView);
		}

		public override void OnDrawerSlide(View drawerView, float slideOffset)
		{
			// SlideOffset is passed through unchanged from the drawer callback.
			DrawerSlide?.Invoke(this, new ActionBarDrawerEventArgs{DrawerView = drawerView, SlideOffset = slideOffset});
			base.OnDrawerSlide(drawerView, slideOffset);
		}

		public override void OnDrawerStateChanged(int newState)
		{
			// Only NewState is filled in; DrawerView stays null and SlideOffset stays zero for
			// this event.
			DrawerStateChanged?.Invoke(this, new ActionBarDrawerEventArgs{NewState = newState});
			base.OnDrawerStateChanged(newState);
		}
	}
}
