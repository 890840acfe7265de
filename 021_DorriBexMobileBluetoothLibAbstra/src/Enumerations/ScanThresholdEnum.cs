/*
 * Two scan threshold levels, numbered from one rather than zero.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations
{
    public enum ScanThresholdEnum
    {
        Normal = 1,
        Filtered = 2
    }
}
