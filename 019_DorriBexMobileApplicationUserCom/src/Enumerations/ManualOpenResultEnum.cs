/*
 * Manual open outcome codes with explicit, stable values; 0 is Unknown, the enum default.
 */
namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations
{
    public enum ManualOpenResultEnum
    {
        Unknown = 0,
        Opened = 1,
        DoubleOpen = 2,
        FailedCreditCard = 3,
        NotOnLoop = 4,
        InvalidCreditCard = 5,
        InvalidPresence = 6,
        InvalidCredential = 7,
    }
}
