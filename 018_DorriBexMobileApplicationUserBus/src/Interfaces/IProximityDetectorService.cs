namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// The proximity detector (ProximityDetectorService) as BusinessService takes it.
/// </summary>
public interface IProximityDetectorService : IDetectorService
{
}
