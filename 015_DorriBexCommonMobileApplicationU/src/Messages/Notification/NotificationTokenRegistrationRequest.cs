/*
 * Request registering a single NotificationToken string, which starts empty rather than null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;

public class NotificationTokenRegistrationRequest : MobileRequestMessageBase
{
    public string NotificationToken { get; set; } = "";
}
