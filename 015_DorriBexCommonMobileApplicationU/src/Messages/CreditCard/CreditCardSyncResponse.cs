/*
 * Sync response that specialises SyncResponseBase with CreditCardDetails.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardSyncResponse : SyncResponseBase<CreditCardDetails>;
}
