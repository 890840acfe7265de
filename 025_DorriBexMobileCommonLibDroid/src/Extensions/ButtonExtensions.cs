/*
 * Small Button helpers: one sets the text colour from a colour resource, the others set the title,
 * and for a ToggleButton the title also replaces both state texts.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content.Resources;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
  public static class ButtonExtensions
  {
    public static void SetTextColor_FromResource(this Button view, int resource)
    {
      // Without Resources the colour cannot be looked up, so the call silently does nothing.
      if (view.Resources == null) return;

      var color = ResourcesCompat.GetColor(view.Resources, resource, null);
      view.SetTextColor(new Color(color));
    }
    public static void SetTitle(this Button view, string title)
    {
      view.Text = title;
    }
    public static void SetTitle(this ToggleButton view, string title)
    {
      view.Text = title;

      // A ToggleButton shows TextOn or TextOff depending on its state, so both are set to keep the
      // title visible after toggling.
      view.TextOff = title;
      view.TextOn = title;
    }
  }
}
