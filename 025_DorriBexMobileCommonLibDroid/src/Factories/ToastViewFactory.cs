/*
 * Shows short Android toasts on the current activity, optionally recoloured. The work is
 * marshalled onto the UI thread, and the activity is checked when that work runs. If there is no
 * current activity, the toast is skipped.
 */
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

using Android.Graphics;
using Android.Widget;


namespace DorriBex.Mobile.CommonLib.Droid.Factories
{
  [RegisterTransient]
  public class ToastViewFactory : IToastViewFactory
  {
    private readonly IAppContextBase _appContext;
    private readonly IThreadManager _threadManager;

    public ToastViewFactory(IAppContextBase appContext, IThreadManager threadManager)
    {
      _appContext = appContext;
      _threadManager = threadManager;
    }

    /// <inheritdoc />
    public void Create(string message)
    {
      // The current activity is read inside the lambda, so the check reflects the state when the
      // UI thread runs it, not when Create was called.
      _threadManager.RunOnUiThread(() =>
      {
        // With no current activity, the message is dropped without any error.
        if (_appContext.ActivityCurrent != null)
        {
          var toast = Toast.MakeText(_appContext.ActivityCurrent, message, ToastLength.Short);

          toast?.Show();
        }
      });
    }

    /// <inheritdoc />
    public void Create(string message, global::Android.Graphics.Color backgroundColor, global::Android.Graphics.Color foregroundColor)
    {
      _threadManager.RunOnUiThread(() =>
      {
        if (_appContext.ActivityCurrent == null) return;
        var toast = Toast.MakeText(_appContext.ActivityCurrent, message, ToastLength.Short);

        // If the toast has no View, the null-conditional chain skips both colour changes and the
        // toast is still shown with default colours.
        toast?.View?.SetBackgroundColor(backgroundColor);
        ((TextView?)toast?.View?.FindViewById(Android.Resource.Id.Message))?.SetTextColor(foregroundColor);

        toast?.Show();
      });
    }
  }
}
