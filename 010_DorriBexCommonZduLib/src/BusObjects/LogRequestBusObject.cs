/*
 * A bus object whose one field of its own is a 64-bit LineCount.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.LogRequestBO")]
public class LogRequestBusObject : IotBusObjectBase
{
    public long LineCount { get; set; }
}
