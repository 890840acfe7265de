using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Message that provides a response to the SP data snapshot message
    /// </summary>
    [JsonObject("ZIU.DPRes1")]
    public class DataPushV1ResponseMessage : DeviceResponseMessageBase
    {
        /// <summary>
        /// Did the site accept this device?
        /// </summary>
        public bool Provisioned { get; set; } = false;
    }
}
