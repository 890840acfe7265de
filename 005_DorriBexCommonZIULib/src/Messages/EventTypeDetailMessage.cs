using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message Describing an event Type
    /// </summary>
    [JsonObject("ZIU.DEvtTyMsg")]
    public class EventTypeDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// The events native code
        /// </summary>
        public string Code { get; set; } = "";

        /// <summary>
        /// Readable text describing the event
        /// </summary>
        public string Text { get; set; } = "";

    }
}
