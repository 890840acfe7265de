namespace DorriBex.Device.Zdu.Interfaces;

/// <summary>
/// Door outputs (relays) fired on each OpenTopic.
/// </summary>
public interface IOutputService
{
}
