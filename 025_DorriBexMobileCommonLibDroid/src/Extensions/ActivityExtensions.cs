using Android.App;
using Android.Views;
using Android.Views.InputMethods;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
  public static class ActivityExtensions
  {
    /// <summary>
    /// Will hide the keyboard for the given activity.
    /// </summary>
    /// <param name="activity">Android activity, i.e.: your fragment's parent activity</param>
    public static void HideKeyboard(this Activity activity)
    {
      // The focused view supplies the window token. With nothing focused the keyboard is left as
      // it is.
      View? view = activity.CurrentFocus;
      if (view != null)
      {
        var inputMethodManager = (InputMethodManager?)activity.GetSystemService(Android.Content.Context.InputMethodService);

        // With NotAlways, a keyboard opened with the forced-show flag stays visible.
        inputMethodManager?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.NotAlways);
      }
    }
  }
}
