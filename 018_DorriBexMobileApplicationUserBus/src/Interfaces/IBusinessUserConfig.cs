/*
 * User-level config: the user's id plus non-nullable zone and proximity tuning.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessUserConfig
{
    long DorriBexId { get; }
    IBusinessUserZoneConfig ZoneConfig { get; }
    IBusinessUserProximityConfig ProximityConfig { get; }
}
