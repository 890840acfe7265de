namespace DorriBex.Device.Zdu.Interfaces;

/// <summary>
/// Cloud link: handles the hub's commands and sends stored events, movements and monitoring.
/// </summary>
public interface ICloudService
{
}
