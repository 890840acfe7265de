/*
 * Lists three notification actions numbered from 1, so default 0 matches none.
 */
namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

public enum NotificationAction
{
    Notification = 1,
    Toast = 2,
    Alert = 3
}
