/*
 * Abstracts platform Bluetooth hardware: scanning driven by an IScanConfig, factories for base
 * config and characteristic objects, and connecting devices given as untyped objects.
 */
using System.Collections.Generic;

namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public interface IBluetoothHardware
    {
        void StartScanning(IScanConfig scanConfig);
        void StopScanning(string serviceUUID);
        void RestartScanning();

        IScanConfig GetConfigBase();
        ICharacteristic GetCharacteristicBase();
        /// <summary>
        /// connectionRef is optional and defaults to null.
        /// </summary>
        IConnectionManager ConnectDevice(object device, Delegate_ConnectionManager connectionCallback, object connectionRef = null);

        // iOS-specific
        List<string> ConnectedDevices_Get();        
    }
}
