/*
 * Submits a filled booking form for a site as a list of typed values. Each value is tied to its
 * form field through ValueMessageBase.FieldGuid.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class UserBookingFormSubmitRequest : MobileRequestMessageBase
    {
        public SiteGuid SiteGuid { get; set; }

        public BookingFormGuid BookingFormGuid { get; set; }

        /// <summary>
        /// Typed as the abstract ValueMessageBase, so each entry is a concrete kind such as
        /// TextValueMessage or GuidsValueMessage.
        /// </summary>
        public List<ValueMessageBase> Values { get; set; } = new();
    }
}
