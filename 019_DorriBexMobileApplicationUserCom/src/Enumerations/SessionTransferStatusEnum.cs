/*
 * Session transfer states backed by long, valued 0 to 3 in declaration order.
 */
namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations
{
    public enum SessionTransferStatusEnum : long
    {
        New,
        Approved,
        Rejected,
        Completed
    }
}
