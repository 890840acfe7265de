/*
 * Typed settings contract implemented by SettingsRepository. Keys use BouncyCastle RSA parameter
 * types, and IotConnectionMasked, UseIot and DBVersion are read-only.
 */
using Org.BouncyCastle.Crypto.Parameters;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface ISettingsRepository
    {
        long DBVersion { get; }
        int MonitoringTemperatureFrequencyMS { get; set; }

        string HostHash { get; set; }
        RsaPrivateCrtKeyParameters HostPrivateKey { get; set; }
        RsaKeyParameters ServerPublicKey { get; set; }
        bool IsProvisioned { get; set; }
        string IotConnection { get; set; }
        string IotConnectionMasked { get; }
        bool UseIot { get; }
        int MonitoringSystemFrequencyMS { get; set; }
    }
}
