/*
 * Sync record of per-lane settings keyed by SiteCode and LaneId, with one int Duration and
 * fourteen double values. None of them is nullable, so a value that is never set reads as zero.
 * LaneConfigV2Details has the same members as nullables.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Lane
{
    public class LaneConfigDetails:SyncMessageBase
    {
        public uint SiteCode { get; set; }
        /// <summary>
        /// As a ushort, LaneId caps at 65535, and SiteCode as a uint reaches 4294967295.
        /// </summary>
        public ushort LaneId { get; set; }
        public int Duration { get; set; }
        public double Init { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Entry { get; set; }
        public double Sustain { get; set; }
        public double Adjustment { get; set; }
        public double Factor_A { get; set; }
        public double Factor_B { get; set; }
        public double Factor_C { get; set; }
        public double Factor_D { get; set; }
        public double ActiveDuration { get; set; }
        public double ActiveLimit { get; set; }
        public double Separation { get; set; }
        public double Exit { get; set; }
    }
}
