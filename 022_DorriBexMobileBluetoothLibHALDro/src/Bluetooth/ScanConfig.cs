/*
 * Describes one service's scan registration. It holds the short service UUID, expanded into the
 * ParcelUuid used as its scan filter, the callback that receives matching advertisements, and enum
 * values that BuildSettings turns into Android ScanSettings.
 */
using System.Diagnostics.CodeAnalysis;
using Android.Bluetooth.LE;
using Android.OS;
using DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth
{
    public class ScanConfig : IScanConfig
    {
        private string _serviceUUID = "";
        public ParcelUuid UuidFilter { get; private set; }
        
        public string ServiceUUID
        { get => _serviceUUID;
          set
            {
                _serviceUUID = value;
                // Keeps UuidFilter in step with the short id, which BluetoothHardware turns into
                // this config's scan filter.
                UuidFilter = ExpandUuid(_serviceUUID);
            }
        }

        public Delegate_ScanResult ScanReceived { get; set; }
        /// <summary>
        /// BluetoothHardware takes its scan settings from the registered config with the highest
        /// value here.
        /// </summary>
        public int ConfigPriority { get; set; }
        public ConfigPriorityEnum Priority { get; set; }
        public ScanThresholdEnum Threshold { get; set; }
        public ScanLevelRequestEnum PowerLevel { get; set; }
        public ScanCallbackThrottleEnum CallbackThrottle { get; set; }
        public void Derez()
        {
            ScanReceived = null;
        }

        public ScanSettings BuildSettings()
        {
            var settings = new ScanSettings.Builder();
            // Callback type, match mode and number of matches are only set on Android 6.0 (API 23)
            // and later.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                settings.SetCallbackType(ScanCallbackType.AllMatches);
                // The enums are cast by numeric value, so each member must equal the Android
                // constant it stands for.
                settings.SetMatchMode((BluetoothScanMatchMode) Threshold);
                settings.SetNumOfMatches((int) CallbackThrottle);
            }

            // A report delay of 0 delivers each result at once through OnScanResult rather than in
            // batches.
            settings.SetReportDelay(0);
            settings.SetScanMode((ScanMode) PowerLevel);
            return settings.Build();
        }

        public static ParcelUuid ExpandUuid(string uuid)
        {
            // Gives the same expansion as CharacteristicBase.ExpandUUID, but as the ParcelUuid
            // type that scan filters take.
            return ParcelUuid.FromString("0000" + uuid.ToLower() + "-0000-1000-8000-00805f9b34fb");
        }
    }
}
