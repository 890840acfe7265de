/*
 * Request naming a single notification receipt by its NotificationReceiptGuid, with nothing else
 * of its own.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;

public class NotificationReceiptRequest : MobileRequestMessageBase
{
    public NotificationReceiptGuid ReceiptGuid { get; set; }
}
