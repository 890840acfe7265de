/*
 * Version-2 user config delivered through sync. It flattens zone and proximity tuning into one
 * record, with a Zone_ or Proximity_ prefix marking each group.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config;

public class UserConfigV2Details : SyncMessageBase
{
    /// <summary>
    /// Unlike ZoneConfigDetails and ProximityConfigDetails, none of these values is nullable, so
    /// any value never set reads as 0. The record also carries no site code or device id.
    /// </summary>
    public int Zone_Duration { get; set; }
    public double Zone_Init { get; set; }
    public double Zone_Alpha { get; set; }
    public double Zone_Beta { get; set; }
    public double Zone_Entry { get; set; }
    public double Zone_Sustain { get; set; }
    public double Zone_Exit { get; set; }
    public double Zone_Adjustment { get; set; }
    public double Zone_ActiveDuration { get; set; }
    public double Zone_ActiveLimit { get; set; }
    public double Zone_Separation { get; set; }
    public double Proximity_Alpha { get; set; }
    public double Proximity_Beta { get; set; }
    public double Proximity_Entry { get; set; }
    public double Proximity_Sustain { get; set; }
    public double Proximity_Exit { get; set; }
    public int Proximity_Duration { get; set; }
    public int Proximity_DurationUnder { get; set; }
    public double Proximity_ActiveDuration { get; set; }
    public double Proximity_ActiveLimit { get; set; }
}
