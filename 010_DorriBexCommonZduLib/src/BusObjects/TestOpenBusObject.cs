/*
 * Bus object holding a DorriBexId and a MockOpen flag, with no timestamp.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.TestOpenBO")]
public class TestOpenBusObject : IotBusObjectBase
{
    public long DorriBexId { get; set; }

    public bool MockOpen { get; set; }
}
