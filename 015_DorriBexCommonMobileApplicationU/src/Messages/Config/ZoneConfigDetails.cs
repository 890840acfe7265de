/*
 * Zone settings for one device, delivered through sync and keyed by a uint site code and a ushort
 * device id. All tuning values are nullable, including four separate Factor_ values.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config
{
    public class ZoneConfigDetails : SyncMessageBase
    {
        public uint SiteCode { get; set; }
        /// <summary>
        /// The ushort type limits DeviceId to the range 0 to 65535.
        /// </summary>
        public ushort DeviceId { get; set; }
        public int? Duration { get; set; }
        public double? Init { get; set; }
        public double? Alpha { get; set; }
        public double? Beta { get; set; }
        public double? Entry { get; set; }
        public double? Sustain { get; set; }
        public double? Adjustment { get; set; }
        /// <summary>
        /// Four distinct factors here, where ProximityConfigDetails has a single Factor.
        /// </summary>
        public double? Factor_A { get; set; }
        public double? Factor_B { get; set; }
        public double? Factor_C { get; set; }
        public double? Factor_D { get; set; }
        public double? ActiveDuration { get; set; }
        public double? ActiveLimit { get; set; }
        public double? Separation { get; set; }
        public double? Exit { get; set; }
    }
}
