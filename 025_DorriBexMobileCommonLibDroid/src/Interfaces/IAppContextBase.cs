/*
 * An app-wide context holding the current Activity and the progress view currently shown, if any.
 */
using Android.App;

using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Interfaces;

public interface IAppContextBase : ICommonAppContext
{
    Activity ActivityCurrent { get; set; }
    IProgressView? ProgressDialog_Current { get; set; }
}
