using System;

namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

[Flags] // Flags because we can end up with bitwise results of a Result with Successful establishment of Connection but unsuccessful in the Buyer relationship
public enum MobileResponseResultEnum
{
    /// <summary>
    /// No member is 0, so an unset Result matches none of these flags.
    /// </summary>
    Fail = 1 << 0,
    Success = 1 << 1,
    ForceLogout = 1 << 4,
    CCInvalid = 1 << 5,
    AppVersionBlackListed = 1 << 6
}
