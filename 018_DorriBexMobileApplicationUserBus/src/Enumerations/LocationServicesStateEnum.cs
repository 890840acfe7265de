/*
 * Has only two underlying values: Disabled aliases TurnedOff (0), and Enabled, On and Permitted
 * alias TurnedOn (1).
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

public enum LocationServicesStateEnum
{
    TurnedOff = 0,
    TurnedOn = 1,
    Disabled = TurnedOff,
    Enabled = TurnedOn,
    On = TurnedOn,
    Permitted = TurnedOn
}
