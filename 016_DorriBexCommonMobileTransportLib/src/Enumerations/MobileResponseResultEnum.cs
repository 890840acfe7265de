using System;

namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

[Flags] // Flags because we can end up with bitwise results of a Result with Successful establishment of Connection but unsuccessful in the Buyer relationship
public enum MobileResponseResultEnum
{
    /// <summary>
    /// No member is 0, so an unset Result matches none of these flags.
    /// </summary>
    Fail = 1 << 0,
    Failed = Fail,
    Failure = Fail,
    Error = Fail,
    Success = 1 << 1,
    /// <summary>
    /// The server shows a message in place of the answer (maintenance).
    /// </summary>
    PopupMessage = 1 << 2,
    /// <summary>
    /// The call went through but the asked-for item was not found.
    /// </summary>
    NullResult = 1 << 3,
    ForceLogout = 1 << 4,
    CCInvalid = 1 << 5,
    AppVersionBlackListed = 1 << 6,
    Unusable = AppVersionBlackListed
}
