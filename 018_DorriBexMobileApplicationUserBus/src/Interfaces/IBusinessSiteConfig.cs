/*
 * Per-site configuration whose zone and proximity dictionaries are keyed by ushort; CustomerId is
 * the only settable member.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessSiteConfig
{
    uint SiteCode { get; }
    ushort CustomerId { get; set; }
    string? Name { get; }
    Dictionary<ushort, IBusinessSiteZoneConfig> Zones { get; }
    Dictionary<ushort, IBusinessSiteProximityConfig> Proximities { get; }
}
