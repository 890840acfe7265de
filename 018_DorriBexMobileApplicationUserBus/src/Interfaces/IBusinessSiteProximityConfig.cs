/*
 * Site-level proximity tuning for one device. Every tuning value here is nullable, unlike the
 * same-named members of IBusinessUserProximityConfig.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessSiteProximityConfig
{
    uint SiteCode { get; }
    ushort DeviceId { get; }
    double? Alpha { get; }
    double? Beta { get; }
    double? Entry { get; }
    int? Duration { get; }
    int? DurationUnder { get; }
    double? Sustain { get; }
    double? Exit { get; }
    double? Factor { get; }
    double? ActiveDuration { get; }
    double? ActiveLimit { get; }
}
