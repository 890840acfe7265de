using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// Command to import Facility information
    /// </summary>
    [JsonObject("ZIU.FacInfoReqBO")]
    public class FacilityInfoRequestBusObject : IotBusObjectBase
    {
    }
}
