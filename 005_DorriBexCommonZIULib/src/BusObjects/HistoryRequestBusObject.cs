using Newtonsoft.Json;
using NodaTime;
using System;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// Takes either one block by BlockGuid or a local from/to range; when BlockGuid is not
    /// Guid.Empty the range is meant to be ignored.
    /// </summary>
    [JsonObject("ZIU.HistoryReqBO")]
    public class HistoryRequestBusObject : IotBusObjectBase
    {
        /// <summary>
        /// The object that the history will apply to
        /// </summary>
        public string Object { get; set; } = "";

        /// <summary>
        /// Allow the selection of a single historic block to
        /// don't use from or to datetime if you use this
        /// </summary>
        public Guid BlockGuid { get; set; } = Guid.Empty;

        /// <summary>
        /// the Datetime to request history from
        /// </summary>
        public LocalDateTime FromDateTime { get; set; }

        /// <summary>
        /// The datetime to request history to
        /// </summary>
        public LocalDateTime ToDateTime { get; set; }
    }
}
