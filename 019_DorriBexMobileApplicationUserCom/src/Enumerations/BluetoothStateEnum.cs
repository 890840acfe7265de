/*
 * Bluetooth on/off states; On and Off are aliases, and Disabled equals TurnedOff.
 */
namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations
{
    public enum BluetoothStateEnum
    {
        TurnedOn,
        TurnedOff,
        On = TurnedOn,
        Off = TurnedOff,
        Disabled = TurnedOff
    }
}
