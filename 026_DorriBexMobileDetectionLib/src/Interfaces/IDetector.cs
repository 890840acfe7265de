/*
 * Fed scans one at a time, reports the devices now counted as active, and releases its state on
 * Derez.
 */
using System.Collections.Generic;

namespace DorriBex.Mobile.DetectionLib.Interfaces
{
    public interface IDetector
    {

        List<IBluetoothObject> ActiveDevices { get; }

        void Scan_Process(IScanData scan, object bluetoothDevice);

        void Derez();

    }
}
