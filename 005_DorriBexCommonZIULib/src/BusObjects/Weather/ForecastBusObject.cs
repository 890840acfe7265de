using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.BusObjects.Weather
{
    /// <summary>
    /// Object Describing a weather forecast
    /// </summary>
    [JsonObject("ZIU.WFCBO")]
    public class ForecastBusObject : IotBusObjectBase
    {
        /// <summary>
        /// When the local server processed this observation
        /// </summary>
        public Instant Processed { get; set; }

        /// <summary>
        /// The date for the forecast
        /// </summary>
        public LocalDate Date { get; set; }
       
        /// <summary>
        /// The forecast low tempeature
        /// </summary>
        public decimal TempMin { get; set; }
       
        /// <summary>
        /// The forecast high temperature
        /// </summary>
        public decimal TempMax { get; set; }
       
        /// <summary>
        /// The forecast outlook
        /// </summary>
        public string Outlook { get; set; } = "";
       
        /// <summary>
        /// The chance of rain
        /// </summary>
        public decimal RainChance { get; set; }
       
        /// <summary>
        /// The matching weather icon
        /// </summary>
        public WeatherForecastIconEnum Icon { get; set; }
    }
}
