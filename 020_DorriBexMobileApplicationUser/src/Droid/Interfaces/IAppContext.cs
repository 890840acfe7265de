/*
 * The app-wide Android context. It covers login and foreground state, the main activity, version
 * and device details, and API-level checks.
 */
using System.Runtime.Versioning;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
   public interface IAppContext : IAppContextBase, ICommonAppContext
    {
        bool UserLoggedIn { get; }
        MainActivity MainActivity { get; }
        string Version { get; }
        string Build { get; }
        bool AppInForeground { get; }
        string AppCenterSecret { get; }
        string DeviceManufacturer { get; }
        DeviceTypeEnum Platform { get; }
        string SystemVersion { get; }
        string HardwareVersion { get; }
        string HardwareModel { get; }
        string DeviceDetails { get; }
        /// <summary>
        /// Returns basic app information as an array of strings.
        /// </summary>
        string[] GetBasicAppInfo();

        /// <summary>
        /// SupportedOSPlatformGuard tells the .NET platform analyzer that code run when this is
        /// true may use Android 30 APIs without warnings. The two properties below do the same for
        /// levels 28 and 31.
        /// </summary>
        [SupportedOSPlatformGuard("android30.0")]
        bool IsApi30Plus { get; }

        [SupportedOSPlatformGuard("android28.0")]
        bool IsApi28Plus { get; }

        [SupportedOSPlatformGuard("android31.0")]
        bool IsApi31Plus { get; }
    }
}
