using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// Command to import Tariff information
    /// </summary>
    [JsonObject("ZIU.TarInfoReqBO")]
    public class TariffInfoRequestBusObject : IotBusObjectBase
    {
    }
}
