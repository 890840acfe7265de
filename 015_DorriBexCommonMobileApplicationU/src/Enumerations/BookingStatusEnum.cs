/*
 * Booking states as int values; a default-initialised value reads as AwaitingApproval.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public enum BookingStatusEnum
    {
        AwaitingApproval = 0,
        Approved = 1,
        Rejected = 2,
        Used = 3,
        Cancelled = 4
    }
}
