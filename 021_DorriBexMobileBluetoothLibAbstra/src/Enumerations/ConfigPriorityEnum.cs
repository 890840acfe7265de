namespace DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations
{
    /// <summary>
    /// Values are explicit; 2 is unused, so DorriBexScanning sits highest.
    /// </summary>
    public enum ConfigPriorityEnum
    {
        Lowest = 0,
        General = 1,
        DorriBexScanning = 3,
    }
}
