/*
 * Temperature sample message whose CPU and GPU readings are nullable decimals, so either may be
 * absent, plus its instant.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

/// <summary>
/// Represents temperature monitoring information
/// </summary>
public class MonitoringTemperature : MessageBase
{
    public decimal? CpuTemperature { get; set; }

    public decimal? GpuTemperature { get; set; }

    public Instant Instant { get; set; }
}
