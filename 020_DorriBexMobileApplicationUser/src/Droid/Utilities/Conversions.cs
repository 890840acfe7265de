/*
 * Converts density-independent pixels to physical pixels with the display metrics of the running
 * application instance, for consumers of IDipConverter.
 */
using Android.App;
using Android.Content;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Utilities;

[RegisterSingleton<IDipConverter>]
public class Conversions : IDipConverter
{
	public int DipToPx(int dp)
	{
		var displayMetrics = DorriBexApp.App.Resources?.DisplayMetrics;
		return (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, dp, displayMetrics);
	}
}
