/*
 * Visibility helpers, plus background color setters that take either an integer converted by
 * ColorFromRGB or a color resource id resolved through ResourcesCompat.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;

using AndroidX.Core.Content.Resources;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions;

public static class ViewExtensions
{
    public static void SetBackgroundColor(this View view, int colorValue)
    {
        view.SetBackgroundColor(colorValue.ColorFromRGB());
    }
        
    public static void Hide(this View view)
    {
        // Gone, unlike Invisible, also removes the view's space from the layout.
        view.Visibility = ViewStates.Gone;
    }
    public static void Show(this View view)
    {
        view.Visibility = ViewStates.Visible;
    }
        
    public static void SetBackgroundColor_FromResource(this View view, int resource)
    {
        if (view.Resources == null)
            return;
            
        var color = ResourcesCompat.GetColor(view.Resources, resource, null);

        view.SetBackgroundColor(new Color(color));
    }
}
