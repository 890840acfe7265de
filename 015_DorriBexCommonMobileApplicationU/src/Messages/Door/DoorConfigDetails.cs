/*
 * Sync record of per-door settings keyed by SiteCode and DoorId. Every tuning value is nullable,
 * so each can be left unset, unlike the non-nullable LaneConfigDetails.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Door
{
    public class DoorConfigDetails : SyncMessageBase
    {
        public uint SiteCode { get; set; }
        /// <summary>
        /// As a ushort, DoorId ranges from 0 to 65535, while SiteCode as a uint reaches 4294967295.
        /// </summary>
        public ushort DoorId { get; set; }

        public double? Alpha { get; set; }
        public double? Beta { get; set; }
        public double? Entry { get; set; }
        public int? Duration { get; set; }
        public int? DurationUnder { get; set; }
        public double? Sustain { get; set; }
        public double? Exit { get; set; }
        public double? Factor { get; set; }
        public double? ActiveDuration { get; set; }
        public double? ActiveLimit { get; set; }
    }
}
