/*
 * Scan power levels, where Passive sits below Low at negative one.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations
{
    public enum ScanLevelRequestEnum
    {
        // iPhone 16+
        Passive = -1,

        Low = 0,
        Medium = 1,
        High = 2,
    }
}
