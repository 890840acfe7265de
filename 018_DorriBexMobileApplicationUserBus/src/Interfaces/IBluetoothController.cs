/*
 * Abstracts switching the Bluetooth radio on or off asynchronously and reading its current state.
 */
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBluetoothController
{
    Task<bool> TurnOnAsync();
    Task<bool> TurnOffAsync();
    BluetoothStateEnum State_Get();
}
