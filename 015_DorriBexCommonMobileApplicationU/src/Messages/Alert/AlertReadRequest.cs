/*
 * Mobile request that names one alert by its strongly typed AlertGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Alert
{
    public class AlertReadRequest : MobileRequestMessageBase
    {
        public AlertGuid Guid { get; set; }
    }
}
