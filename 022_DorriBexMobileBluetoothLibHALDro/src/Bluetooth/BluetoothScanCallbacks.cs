using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Android.App;
using Android.Bluetooth.LE;


namespace DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth
{
    /// <summary>
    ///     Manages scanning for BLE devices.
    /// </summary>
    /// <remarks>
    ///     This class requires Bluetooth central permissions to work.
    /// </remarks>
    [SuppressMessage("ReSharper", "PublicConstructorInAbstractClass")]
    public class BluetoothScanCallbacks : ScanCallback
    {
        public Dictionary<string, ScanConfig> ScanConfigs = new Dictionary<string, ScanConfig>();

        public BluetoothScanCallbacks()
        {
        }

        // =================================================================
        #region Common ScanCallback methods

        /// <inheritdoc cref="ScanCallback.OnBatchScanResults" />
        /// <summary>
        ///     Called when a batch of advertisements was detected.
        /// </summary>
        /// <remarks>
        ///     This method is called when the device was scanned in the mode
        ///     specified by SetReportDelay.
        /// </remarks>
        public override void OnBatchScanResults(IList<ScanResult> results)
        {
            if (results == null) return;
            var time = DateTime.UtcNow;
            foreach (var result in results)
                CommonProcess(result, time);
            base.OnBatchScanResults(results);
        }

        /// <inheritdoc cref="ScanCallback.OnScanFailed" />
        public override void OnScanFailed(ScanFailure errorCode)
        {
            base.OnScanFailed(errorCode);
        }

        /// <inheritdoc cref="ScanCallback.OnScanResult" />
        /// <summary>
        ///     Called when an advertisement has been detected.
        /// </summary>
        /// <remarks>
        ///     This method is called when the device has be scanned in the mode
        ///     specified by SetReportDelay set to '0'.
        /// </remarks>
        public override void OnScanResult(ScanCallbackType callbackType, ScanResult result)
        {
            var time = DateTime.UtcNow;
            CommonProcess(result, time);
            base.OnScanResult(callbackType, result);
        }

        #endregion

        private void CommonProcess(ScanResult result, DateTime timeUTC)
        {
            if (result == null) return;
            if (result.ScanRecord == null) return;
            if (result.Device == null) return;
            var ok = true;
            var notFound = true;
            ScanConfig scan = null;

            var record = result.ScanRecord.GetBytes();
            if (record == null)
                return;

            var data = Array.Empty<byte>();
            var serviceId = "";

            //
            // Parse out the two important fields
            //
            for (var pos = 1; pos > 0 && pos < record.Length;)
            {
                var length = record[pos - 1];
                var k = record[pos];
                // Type 0x02 is an incomplete list of 16 bit service UUIDs; only the first UUID is
                // kept. It is little endian, so bytes 0x0d 0x18 give the key "180d".
                if (k == 0x02)
                {
                    //
                    // Service Fields
                    //
                    if (pos + 2 >= record.Length) break;
                    serviceId = $"{record[pos + 2]:x2}{record[pos + 1]:x2}";
                    ok = false;
                }
                else if (k == 0xff)
                {
                    //
                    // Custom Fields
                    //
                    if (length < 1 || pos + length > record.Length) break;
                    var count = length - 1;
                    data = new byte[count];
                    Array.ConstrainedCopy(record, pos + 1, data, 0, count);
                    notFound = false;
                }

                // A zero length advances pos by one, which moves it onto the next byte rather than
                // looping forever.
                pos += length + 1;
                if (pos >= record.Length) pos = 0;
            }

            // A handler is called only when both a service UUID and custom data were found and the
            // UUID, in lower case hex, matches a registered config key.
            if (ok || notFound || ScanConfigs?.TryGetValue(serviceId, out scan) == false)
                return;
            scan?.ScanReceived?.Invoke(result.Device.Address, result.Device, data, result.Rssi, timeUTC);
        }

        /// <summary>
        /// After Derez, ScanConfigs is null and BluetoothHardware treats scanning requests as
        /// no-ops.
        /// </summary>
        public void Derez()
        {
            if (ScanConfigs != null)
            {
                foreach (var config in ScanConfigs.Values)
                    config.Derez();
                ScanConfigs = null;
            }
        }
    }
}
