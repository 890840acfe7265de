/*
 * Temperature sample holding GPU and CPU readings as decimals, stamped with an Instant.
 */
using NodaTime;

namespace DorriBex.Common.DeviceLib.DAL.Interfaces
{
  public interface IMonitoringTempDO
  {
    Instant Instant { get; set; }
    decimal GpuTemperature { get; set; }
    decimal CpuTemperature { get; set; }
  }
}
