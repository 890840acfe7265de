/*
 * Second form of the lane settings record, with the same SiteCode and LaneId keys and the same
 * fifteen tuning members in the same order as LaneConfigDetails. Each tuning value is nullable
 * here, so an unset one stays null instead of reading as zero.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Lane
{
    public class LaneConfigV2Details:SyncMessageBase
    {
        public uint SiteCode { get; set; }
        public ushort LaneId { get; set; }
        /// <summary>
        /// Duration stays int? while the others are double?, keeping the int and double split of
        /// the first form.
        /// </summary>
        public int? Duration { get; set; }
        public double? Init { get; set; }
        public double? Alpha { get; set; }
        public double? Beta { get; set; }
        public double? Entry { get; set; }
        public double? Sustain { get; set; }
        public double? Adjustment { get; set; }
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
