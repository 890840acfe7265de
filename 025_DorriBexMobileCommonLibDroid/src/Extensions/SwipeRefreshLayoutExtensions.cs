/*
 * Turns off a SwipeRefreshLayout's refreshing indicator by setting Refreshing to false.
 */
using AndroidX.SwipeRefreshLayout.Widget;

using Java.IO;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions;

public static class SwipeRefreshLayoutExtensions
{
    public static void EndRefreshing(this SwipeRefreshLayout view)
    {
        view.Refreshing = false;
    }
}
