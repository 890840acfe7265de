using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.Device.TransportLib.Messages;

/// <summary>
/// A device provisioning response message
/// </summary>
[JsonObject("DEV.ProvisioningResponse")]
public class ProvisioningResponseMessage : DeviceResponseMessageBase
{
    /// <summary>
    /// Gets or sets the device's public key
    /// </summary>
    public string PublicKey { get; set; } = "";

    /// <summary>
    /// If the device has it is also returning the external IoT connection string
    /// </summary>
    public string IotConnection { get; set; } = "";
}
