/*
 * Reply to the second registration request, with no members beyond the base response.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;

public class NotificationTokenRegistrationV2Response : MobileResponseMessageBase
{
}
