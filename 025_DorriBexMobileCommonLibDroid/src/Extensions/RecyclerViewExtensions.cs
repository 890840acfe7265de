/*
 * Tells the RecyclerView's adapter, if one is set, that its whole data set changed.
 */
using AndroidX.RecyclerView.Widget;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions;

public static class RecyclerViewExtensions
{
    public static void ReloadData(this RecyclerView view)
    {
        var adapter = view.GetAdapter();
        adapter?.NotifyDataSetChanged();
    }
}
