using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

/// <summary>
/// Represents monitoring information for the PnPnP columns
/// </summary>
public class MonitoringColumns : MessageBase
{
    /// <summary>
    /// Nullable here, while ColumnMonitoringBusObject.Col7 is not, so mapping needs a value for
    /// null.
    /// </summary>
    public decimal? Col7 { get; set; }

    public string Beacons { get; set; } = "";

    public Instant Instant { get; set; }

    public long BeaconCount { get; set; }

}
