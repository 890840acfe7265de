/*
 * Opens the device's system Settings screen by starting an activity for the ActionSettings intent
 * from the given context.
 */
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

using Android.Content;

namespace DorriBex.Mobile.CommonLib.Droid.Managers
{
  internal class NativeSettingsManager : INativeSettingsManager
  {
    public void LaunchSettingsApp(Context activity)
    {
      Intent intent = new Intent(Android.Provider.Settings.ActionSettings);
      activity.StartActivity(intent);
    }
  }
}
