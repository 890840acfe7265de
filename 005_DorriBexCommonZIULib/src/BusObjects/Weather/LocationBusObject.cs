using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects.Weather
{
    /// <summary>
    /// An environmental location this log messsage relates to
    /// </summary>
    [JsonObject("ZIU.WLBO")]
    public class LocationBusObject : IotBusObjectBase
    {
        /// <summary>
        /// The name of the location
        /// </summary>
        public string Name { get; set; } = "";

        /// <summary>
        /// The id of the location record
        /// </summary>
        public string Id { get; set; } = "";

        /// <summary>
        /// The State that the location belongs to
        /// </summary>
        public string State { get; set; } = "";

        /// <summary>
        /// The Latitude of the payload
        /// </summary>
        public decimal Lat { get; set; }

        /// <summary>
        /// The Longitude of the payload
        /// </summary>
        public decimal Lon { get; set; }

        /// <summary>
        /// The forecasts for the location
        /// </summary>
        public List<ForecastBusObject> Forecasts { get; set; } = new List<ForecastBusObject>();
    }
}
