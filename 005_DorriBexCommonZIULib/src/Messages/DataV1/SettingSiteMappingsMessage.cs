using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Message that provides all site mappings
    /// </summary>
    [JsonObject("ZIU.SSMs")]
    public class SettingSiteMappingsMessage : DeviceMessageBase
    {
        /// <summary>
        /// The detail of the  site mappings 
        /// </summary>
        public List<SettingSiteMappingMessage> Items { get; set; } = new List<SettingSiteMappingMessage>();
    }
}
