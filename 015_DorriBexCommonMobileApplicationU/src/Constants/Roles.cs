/*
 * Role name strings for pre-authorised booking and card additions, each equal to its constant's
 * name.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Constants
{
    public static class Roles
    {
        public const string Preauth_Booking_Add = "Preauth_Booking_Add";
        public const string Preauth_CreditCard_Add = "Preauth_CreditCard_Add";
    }
}
