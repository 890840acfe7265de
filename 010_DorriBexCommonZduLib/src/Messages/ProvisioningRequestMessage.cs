using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

/// <summary>
/// The provisioning request message
/// </summary>
public class ProvisioningRequestMessage : RequestMessageBase
{
    /// <summary>
    /// Both strings default to empty, never null, on a new request.
    /// </summary>
    public string HostHash { get; set; } = "";

    public string PublicKey { get; set; } = "";
}
