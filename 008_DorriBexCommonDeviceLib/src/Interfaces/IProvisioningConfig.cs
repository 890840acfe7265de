using Org.BouncyCastle.Crypto.Parameters;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IProvisioningConfig
  {
    string HostHash { get; set; }
    RsaPrivateCrtKeyParameters HostPrivateKey { get; set; }
    RsaKeyParameters ServerPublicKey { get; set; }
    bool IsProvisioned { get; set; } // Is this device is provisioned by the DorriBex server
    string IotConnection { get; set; } // The IoT Provider connection string (for IoTHub)
    /// <summary>
    /// Lets the connection appear in logs without exposing it in full.
    /// </summary>
    string IotConnectionMasked { get; } // Masked connection used for pruning provisioning failures
    bool ProvisionedForIot { get; }
  }
}
