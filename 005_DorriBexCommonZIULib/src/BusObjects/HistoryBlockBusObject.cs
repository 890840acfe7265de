/*
 * Reports the result of processing one history block, identified by its Guid, as a JSON bus object
 * whose add, error, pass and timing counters all start at zero.
 */
using Newtonsoft.Json;
using System;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// Returns the status of a history block request
    /// </summary>
    [JsonObject("ZIU.HistoryBlockBO")]
    public class HistoryBlockBusObject : IotBusObjectBase
    {
        public Guid Guid { get; set; }
        public long AddCount { get; set; } = 0;
        public long ErrorCount { get; set; } = 0;
        public long ProcessTimeMS { get; set; } = 0;
        public long PassCount { get; set; } = 0;
    }
}
