/*
 * Provisioning request carrying a host hash string and a public key string.
 */
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZIULib.Messages
{
    public class ProvisioningRequestMessage : RequestMessageBase
    {
        public string HostHash { get; set; }
        public string PublicKey { get; set; }
    }
}
