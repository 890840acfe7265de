/*
 * Site-level zone tuning for one device, with every value nullable. Factor_A to Factor_D have no
 * counterpart in IBusinessUserZoneConfig, which otherwise has the same names.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessSiteZoneConfig
{
    uint SiteCode { get; }
    ushort DeviceId { get; }
    int? Duration { get; }
    double? Init { get; }
    double? Alpha { get; }
    double? Beta { get; }
    double? Entry { get; }
    double? Sustain { get; }
    double? Exit { get; }
    double? Adjustment { get; }
    double? Factor_A { get; }
    double? Factor_B { get; }
    double? Factor_C { get; }
    double? Factor_D { get; }
    double? ActiveDuration { get; }
    double? ActiveLimit { get; }
    double? Separation { get; }
}
