/*
 * Abstract base for notification actions that has no members and derives from MobileMessageBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;

public abstract class ActionBase : MobileMessageBase
{
}
