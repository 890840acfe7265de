/*
 * Notification with a title, a message, separate foreground and background actions, and an
 * optional tracking Guid. VersionUpdateNotification reuses this shape unchanged.
 */
using System;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class EchoNotification : NotificationBase
    {
        public string Title { get; set; } = "";

        public string Message { get; set; } = "";

        public NotificationAction ForegroundAction { get; set; }

        public NotificationAction BackgroundAction { get; set; }

        public Guid? NotificationTrackingId { get; set; }
    }
}
