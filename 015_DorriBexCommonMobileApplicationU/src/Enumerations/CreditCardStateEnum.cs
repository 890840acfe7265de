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
        Disabled = 1 << 4,
        /// <summary>
        /// The user's default card.
        /// </summary>
        Default = 1 << 5,
        /// <summary>
        /// Still valid but expiring soon.
        /// </summary>
        EXPIRED_ADVISORY = 1 << 6,
        Removed = 1 << 7,
        Selected = 1 << 8,
        /// <summary>
        /// A site's card: the one the site uses (InUse) or another the user could give it (Available).
        /// </summary>
        InUse = 1 << 9,
        Available = 1 << 10,
        /// <summary>
        /// A card just added, before the server has verified it.
        /// </summary>
        NotVerified = 1 << 11
    }
}
