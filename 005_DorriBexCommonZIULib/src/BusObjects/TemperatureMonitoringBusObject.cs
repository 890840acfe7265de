/*
 * Bus object reporting decimal CPU and GPU temperature readings with the instant they were taken.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    [JsonObject("ZIU.TempMonBO")]
    public class TemperatureMonitoringBusObject : IotBusObjectBase
    {
        public decimal Cpu { get; set; }
        public decimal Gpu { get; set; }
        public Instant Instant { get; set; }
    }
}
