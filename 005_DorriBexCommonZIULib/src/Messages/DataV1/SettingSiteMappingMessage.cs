using Newtonsoft.Json;
using System;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Site mapping details
    /// </summary>
    [JsonObject("ZIU.SSM")]
    public class SettingSiteMappingMessage : DeviceMessageBase
    {
        /// <summary>
        /// The site guid this mapping belongs to
        /// </summary> 
        public Guid SiteGuid { get; set; }

        /// <summary>
        /// The Call prefix
        /// </summary>
        public string CallPrefix { get; set; } = "";

        /// <summary>
        /// The Call from instant
        /// </summary>
        public string CallFrom { get; set; } = "";

        /// <summary>
        /// The Call to instant
        /// </summary>
        public string CallTo { get; set; } = "";

        /// <summary>
        /// The Site TimeZone
        /// </summary>
        public string TimeZone { get; set; } = "";
    }
}
