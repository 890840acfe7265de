/*
 * Detection states as long values: user-set states 1 to 3 and system-set states 4 to 6.
 * DisabledByUser and AutomaticWithRationaleAccepted alias UserOff and UserAuto.
 */
using DorriBex.CommonLib.Interfaces;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public enum DetectionStateEnum : long
    {
        Unknown = 0,

        UserOff = 1,
        UserManual = 2,
        UserAuto = 3,
        DisabledByUser = UserOff,
        AutomaticWithRationaleAccepted = UserAuto,

        SystemOff = 4,
        SystemManual = 5,
        SystemAuto = 6
    }
}
