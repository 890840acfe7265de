/*
 * Sync response that specialises SyncResponseBase with BookingSyncDetails.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingSyncResponse : SyncResponseBase<BookingSyncDetails>;
}
