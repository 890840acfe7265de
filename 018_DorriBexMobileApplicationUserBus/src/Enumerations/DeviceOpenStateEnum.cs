/*
 * Defines three enum values, numbered 0, 1 and 2 in declaration order.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

public enum DeviceOpenStateEnum
{
    Retry,
    Retrying,
    Retried,
}
