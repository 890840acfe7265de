/*
 * Sets a TextView's text color from a color resource id, resolved through ResourcesCompat with no
 * theme. It does nothing when the view has no Resources.
 */
using Android.Content.Res;
using Android.Graphics;
// ReSharper disable InconsistentNaming

using Android.Widget;
using AndroidX.Core.Content.Resources;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
    public static class TextViewExtensions
    {
        public static void SetTextColor_FromResource(this TextView view, int resource)
        {
            if (view.Resources == null)
                return;

            var color = ResourcesCompat.GetColor(view.Resources, resource, null);

            view.SetTextColor(new Color(color));
        }
    }
}
