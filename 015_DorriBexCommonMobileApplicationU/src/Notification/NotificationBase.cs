/*
 * Base for every notification class here. It adds the target UserGuid, an Environment string and
 * an optional ReceiptGuid to MobileMessageBase.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class NotificationBase : MobileMessageBase
    {
        public UserGuid UserGuid { get; set; }

        public string Environment { get; set; } = "";

        public NotificationReceiptGuid? ReceiptGuid { get; set; }
    }
}
