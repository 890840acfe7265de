/*
 * Defines three scan callback throttle levels, valued 0 through 2.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations
{
    public enum ScanCallbackThrottleEnum
    {
        Single = 0,
        SingleOrMore = 1,
        All = 2,
    }
}
