using System;
using DorriBex.CommonLib.Interfaces;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    /// <summary>
    /// Bit flags, so states can be combined. There is no zero member, so a value of 0 matches no
    /// named state.
    /// </summary>
    [Flags]
    public enum CreditCardStateEnum
    {
        Inactive = 1 << 0,
        Active = 1 << 1,
        Expired = 1 << 2,
        Invalid = 1 << 3,
        Disabled = 1 << 4
    }
}
