using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Contains the device information
    /// </summary>
    public class DeviceDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// Device Code
        /// </summary>
        public string DeviceCode { get; set; } = "";

        /// <summary>
        /// J-son Encoded device info
        /// </summary>
        public string Details { get; set; } = "";

        /// <summary>
        /// The facility code this device belongs to
        /// </summary>
        public string Facility { get; set; } = "";

        /// <summary>
        /// Device Type
        /// </summary>
        public DeviceTypeEnum Type { get; set; } = DeviceTypeEnum.Unknown;

        /// <summary>
        /// The native type code for the device
        /// </summary>
        public string NativeType { get; set; } = "";
    }
}
