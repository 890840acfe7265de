using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

/// <summary>
/// Represents monitoring information for the PnP system
/// </summary>
public class MonitoringSystem : MessageBase
{
    /// <summary>
    /// SystemMonitoringBusObject carries the same values but names Memory as Mem.
    /// </summary>
    public long Disk { get; set; }

    public long Memory { get; set; }

    public Instant Instant { get; set; }
}
