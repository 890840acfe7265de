using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.Device.TransportLib.Messages;

/// <summary>
/// A device provisioning request message
/// </summary>
[JsonObject("DEV.ProvisioningRequest")]
public class ProvisioningRequestMessage : DeviceRequestMessageBase
{
    /// <summary>
    /// Gets or sets the Host's public key
    /// </summary>
    public string PublicKey { get; set; } = "";

    /// <summary>
    /// Gets or sets the hash of the host device's name
    /// </summary>
    public string HostHash { get; set; } = "";

    /// <summary>
    /// Gets or sets whether the client is geared up to use IoT
    /// </summary>
    public bool Iot { get; set; }

}
