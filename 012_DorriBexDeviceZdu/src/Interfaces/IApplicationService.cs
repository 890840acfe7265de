namespace DorriBex.Device.Zdu.Interfaces;

/// <summary>
/// Application status (answers status requests) and the key obfuscation of this door.
/// </summary>
public interface IApplicationService
{
}
