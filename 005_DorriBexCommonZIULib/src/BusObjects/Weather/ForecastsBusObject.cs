using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects.Weather
{
    /// <summary>
    /// Object Describing forecasts by location
    /// </summary>
    [JsonObject("ZIU.WFCsBO")]
    public class ForecastsBusObject : IotBusObjectBase
    {
        /// <summary>
        /// The forecast data
        /// </summary>
        public List<LocationBusObject> Items { get; set; } = new List<LocationBusObject>();
    }
}
