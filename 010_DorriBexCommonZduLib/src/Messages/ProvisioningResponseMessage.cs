using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

/// <summary>
/// The provisioning response message
/// </summary>
public class ProvisioningResponseMessage : ResponseMessageBase
{
    /// <summary>
    /// Returned key and IoT bus connection string; both empty until assigned.
    /// </summary>
    public string PublicKey { get; set; } = "";
    public string IotConnection { get; set; } = "";
}
