/*
 * Notification that reuses every EchoNotification field and adds none of its own.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class VersionUpdateNotification : EchoNotification
    {
    }
}
