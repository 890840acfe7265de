/*
 * Full view of one booking: its BookingGuid, a flag for whether it can be cancelled, and a list of
 * titled field values kept in list order.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingDetail : MobileMessageBase
    {
        public BookingGuid Guid { get; set; }

        public bool CanCancel { get; set; }

        public List<BookingFieldValue> Fields { get; set; } = [];
    }
}
