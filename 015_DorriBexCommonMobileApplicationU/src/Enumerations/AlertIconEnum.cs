/*
 * Alert icon identifiers backed by long. Unknown is reserved as 0, and values 1 to 20 each name
 * one icon. Members from 14 upward carry Font Awesome glyph names.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public enum AlertIconEnum : long
    {
        Unknown = 0,
        
        Info = 1,
        Tick = 2,
        Warning = 3,
        ParkingMeter = 4,
        Parking = 5,
        Payment = 6,
        Settings = 7,
        Permit = 8,
        CREDIT_CARD = 9,
        ERROR = 10,
        CLOCK = 11,
        MESSAGE = 12,
        DOG = 13,
        FontAwesomeExclamationTriangle = 14,
        FontAwesomeExclamationCircle = 15,
        FontAwesomeStreetView = 16,
        FontAwesomeSwatchbook = 17,
        FontAwesomePoundSign = 18,
        FontAwesomePoundSignCircle = 19,
        FontAwesomeInfoSquareSolid = 20
    }
}
