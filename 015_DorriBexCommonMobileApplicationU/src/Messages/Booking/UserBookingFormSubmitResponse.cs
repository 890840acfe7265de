/*
 * Submit result giving a booking id as UserBookingGuid, an optional message, and a list of values
 * whose nullable Error can report a problem with each field.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class UserBookingFormSubmitResponse : MobileResponseMessageBase
    {
        public BookingGuid UserBookingGuid { get; set; }

        public string? Message { get; set; }

        public List<ValueMessageBase> Values { get; set; } = new();
    }
}
