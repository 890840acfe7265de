/*
 * Kinds of object an alert can refer to, stored as long values with Unknown at 0.
 */
using DorriBex.CommonLib.Interfaces;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public enum AlertObjectTypeEnum : long
    {
        Unknown = 0,
        Session = 1,
        Card = 2,
        Permit = 3,
        Booking = 4,
        Payment = 5,
        Task = 6
    }
}
