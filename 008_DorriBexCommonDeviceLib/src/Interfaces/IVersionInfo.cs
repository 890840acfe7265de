/*
 * Read-only version info: the app version as text and as a long, plus the hardware version.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IVersionInfo
  {
    string AppVersion { get; }
    string HardwareVersion { get; }
    long AppVersionLong { get; }
  }
}
