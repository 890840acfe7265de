/*
 * Reply with zone info in which every field is nullable. It holds an optional list of
 * ZoneButtonDetail entries and optional defaults for duration, the hours and minutes flags, the
 * day of week, the park-until time and the button.
 */
using NodaTime;
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneInfoResponse : MobileResponseMessageBase
    {
        public List<ZoneButtonDetail>? Buttons { get; set; }
        public int? DefaultDuration { get; set; }
        public bool? DefaultHours { get; set; }
        public bool? DefaultMinutes { get; set; }
        public IsoDayOfWeek? DefaultDayOfWeek { get; set; }
        public LocalTime? DefaultParkUntilTime { get; set; }
        public int? DefaultButton { get; set; }
    }
}
