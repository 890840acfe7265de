/*
 * Request reporting one MobileEventEnum event at a NodaTime Instant. SiteGuid and ExtraData are
 * nullable, so an event need not name a site or carry extra text.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Event
{
    public class EventProcessRequest:MobileRequestMessageBase
    {
        public MobileEventEnum Event { get; set; }
        public SiteGuid? SiteGuid { get; set; }
        public Instant Instant { get; set; }
        public string? ExtraData { get; set; }
    }
}
