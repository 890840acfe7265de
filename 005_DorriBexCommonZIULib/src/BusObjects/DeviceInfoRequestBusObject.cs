using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// Command to import device information
    /// </summary>
    [JsonObject("ZIU.DevInfoReqBO")]
    public class DeviceInfoRequestBusObject : IotBusObjectBase
    {
    }
}
