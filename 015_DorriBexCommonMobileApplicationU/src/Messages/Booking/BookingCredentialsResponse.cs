/*
 * Response with a booking Url and a pre-authorisation token, both plain strings.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingCredentialsResponse : MobileResponseMessageBase
    {
        public string Url { get; set; } = ""!;

        public string PreAuth_Token { get; set; } = ""!;
    }
}
