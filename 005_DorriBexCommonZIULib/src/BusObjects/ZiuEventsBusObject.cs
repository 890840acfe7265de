using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.ZIULib.Interfaces;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// BO to send Ziu events to importer
    /// </summary>
    [JsonObject("ZIU.EventsBO")]
    public class ZiuEventsBusObject : IotBusObjectBase, IBusObjectCollection<ZiuEventBusObject>
    {
        /// <summary>
        /// The events
        /// </summary>
        public List<ZiuEventBusObject> Items { get; set; } = new List<ZiuEventBusObject>();
    }
}
