/*
 * Bus object that batches several EventBusObject entries into one message.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    [JsonObject("ZIU.EventsBO")]
    public class EventsBusObject : IotBusObjectBase
    {
        /// <summary>
        /// Starts as an empty list, never null unless reassigned.
        /// </summary>
        public List<EventBusObject> Items { get; set; } = new List<EventBusObject>();
    }
}
