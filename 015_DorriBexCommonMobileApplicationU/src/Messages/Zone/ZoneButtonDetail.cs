/*
 * One button offered by ZoneInfoResponse: a title plus an optional Expand flag, an optional int
 * Duration and an optional NodaTime LocalDateTime finish time, which carries no time zone.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneButtonDetail : MobileMessageBase
    {
        public string Title { get; set; } = "";
        public bool? Expand { get; set; }
        public int? Duration { get; set; }
        public LocalDateTime? FinishDateTime { get; set; }
    }
}
