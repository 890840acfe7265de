/*
 * Decides whether a detected device type is opened manually. Every type returns true except
 * BeaconChirp, ConcealedChirp and Unknown.
 */
using DorriBex.Mobile.DetectionLib.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Extensions;

public static class DetectedDeviceTypeEnumExtensions
{
    public static bool IsManualOpen(this DetectedDeviceTypeEnum deviceType)
    {
        if (deviceType == DetectedDeviceTypeEnum.BeaconChirp)
        {
            return false;
        }

        if (deviceType == DetectedDeviceTypeEnum.ConcealedChirp)
        {
            return false;
        }

        if (deviceType == DetectedDeviceTypeEnum.Unknown)
        {
            return false;
        }

        // Any other value falls through to true, including values not named above.
        return true;
    }
}
