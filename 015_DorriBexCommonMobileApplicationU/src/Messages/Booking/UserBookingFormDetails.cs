/*
 * Booking form for one site: booking, site and form ids, instruction text, and a list of fields
 * typed as the abstract FieldMessageBase. Each field in the list is a concrete subclass such as
 * TextFieldMessage or AddOnFieldMessage.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class UserBookingFormDetails : MessageBase
    {
        public BookingGuid Guid { get; set; }

        public SiteGuid SiteGuid { get; set; }

        public BookingFormGuid BookingFormGuid { get; set; }

        public string Instructions { get; set; } = ""!;

        /// <summary>
        /// The list is declared as the abstract base type, so restoring the concrete field kinds
        /// depends on the serializer's type handling.
        /// </summary>
        public List<FieldMessageBase> Fields { get; set; } = [];
    }
}
