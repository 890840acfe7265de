namespace DorriBex.Common.DeviceLib.Interfaces
{
  /// <summary>
  /// Base Interface for ensuring all services are initialisable (before usage)
  /// </summary>
  public interface IInitialisableService
  {
    /// <summary>
    /// The initialisation function for the service
    /// </summary>
    void Initialise();
  }
}
