/*
 * Callback signature for handing one received Bluetooth scan to a listener.
 */
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.DetectionLib
{
    public delegate void ScanReceivedDelegate(IScanData scan);


}
