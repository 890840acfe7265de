using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message describing a facility
    /// </summary>
    [JsonObject("ZIU.FacMsg")]
    public class FacilityDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// Facility Code
        /// </summary>
        public string FacilityCode { get; set; } = "";

        /// <summary>
        /// J-son/Csv Encoded facility info
        /// </summary>
        public string Details { get; set; } = "";

        /// <summary>
        /// the type of facility
        /// </summary>
        public FacilityTypeEnum Type { get; set; } = FacilityTypeEnum.Unknown;

    }
}
