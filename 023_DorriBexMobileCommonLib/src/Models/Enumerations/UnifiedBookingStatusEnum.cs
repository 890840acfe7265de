namespace DorriBex.Mobile.CommonLib.Models.Enumerations;

/// <summary>
/// A booking's status as the app stores it (BookingDO.Status, a long): the numbers are those of
/// the booking sync's BookingStatusEnum (DorriBex.Common.Mobile.Application.UserLib), whose
/// AwaitingApproval (0) the booking list shows as BOOKING_IN_USED.
/// </summary>
public enum UnifiedBookingStatusEnum : long
{
    BOOKING_IN_USED = 0,
    BOOKING_APPROVED = 1,
    BOOKING_REJECTED = 2,
    BOOKING_USED = 3,
    BOOKING_CANCELLED = 4
}
