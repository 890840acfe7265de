/*
 * Dirtied notification for localised strings, carrying Force and Truncate flags that are both
 * false by default.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class LocalisedStringsDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
        public bool Truncate { get; set; }
    }
}
