using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message telling a server about a tariff
    /// </summary>
    [JsonObject("ZIU.TarMsg")]
    public class TariffDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// Tariff Code
        /// </summary>
        public string TariffCode { get; set; } = "";

        /// <summary>
        /// J-son/Csv Encoded tariff info
        /// </summary>
        public string Details { get; set; } = "";
    }
}
