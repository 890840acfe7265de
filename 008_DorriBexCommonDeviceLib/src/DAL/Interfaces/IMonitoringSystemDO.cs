/*
 * Monitoring sample of disk and memory figures stamped with an Instant.
 */
using NodaTime;

namespace DorriBex.Common.DeviceLib.DAL.Interfaces
{
  public interface IMonitoringSystemDO
  {
    Instant Instant { get; set; }
    long Disk { get; set; }
    long Mem { get; set; }
  }
}
