/*
 * A delegate for drawer change events, receiving the sender and an ActionBarDrawerEventArgs.
 */
namespace DorriBex.Mobile.CommonLib.Droid.Views;

public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
