/*
 * Holds scan settings as read-write properties: the service UUID, the scan result callback, and
 * the platform-specific priority, threshold, power level and throttle choices.
 */
using DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public interface IScanConfig
    {
        // Android defaults
        string ServiceUUID { get; set; }
        Delegate_ScanResult ScanReceived { get; set; }

        // Android only
        ConfigPriorityEnum Priority { get; set; }
        ScanThresholdEnum Threshold { get; set; }

        // iOS only
        ScanLevelRequestEnum PowerLevel { get; set; }
        ScanCallbackThrottleEnum CallbackThrottle { get; set; }

        void Derez();
    }
}
