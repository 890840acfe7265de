/*
 * Platform service contracts: opening the settings app, converting density-independent pixels to
 * pixels, and reporting whether the device is online.
 */
using Android.Content;

using Configuration = Android.Content.Res.Configuration;

namespace DorriBex.Mobile.CommonLib.Droid.Interfaces;

public interface INativeSettingsManager
{
    void LaunchSettingsApp(Context activity);
}

public interface IDipConverter
{
    int DipToPx(int dp);
}
public interface INetworkStatusService
{
    bool Online { get; }
}
