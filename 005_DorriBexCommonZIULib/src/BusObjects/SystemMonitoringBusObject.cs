/*
 * Bus object reporting two whole-number disk and memory readings with the instant they were taken.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    [JsonObject("ZIU.SysMonBO")]
    public class SystemMonitoringBusObject : IotBusObjectBase
    {
        public long Disk { get; set; }
        public long Mem { get; set; }
        public Instant Instant { get; set; }
    }
}
