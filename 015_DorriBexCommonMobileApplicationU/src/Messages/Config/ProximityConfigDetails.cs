/*
 * Proximity settings for one device, delivered through sync and keyed by a uint site code and a
 * ushort device id. Every tuning value is nullable, so any of them may be absent.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config;

public class ProximityConfigDetails : SyncMessageBase
{
    public uint SiteCode { get; set; }
    /// <summary>
    /// The ushort type limits DeviceId to the range 0 to 65535.
    /// </summary>
    public ushort DeviceId { get; set; }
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
