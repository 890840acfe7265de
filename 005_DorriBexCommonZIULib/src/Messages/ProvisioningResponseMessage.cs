/*
 * Provisioning reply carrying a public key string and a connection string.
 */
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZIULib.Messages
{
    public class ProvisioningResponseMessage : ResponseMessageBase
    {
        public string PublicKey { get; set; }
        public string IotConnection { get; set; }
    }
}
