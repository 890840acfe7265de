/*
 * Two Wi-Fi states, where TurnedOn is 0 and TurnedOff is 1.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

public enum WifiStateEnum
{
    TurnedOn,
    TurnedOff
}
