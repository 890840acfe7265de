/*
 * A sync service for stored credit cards that also takes card details handed to it directly.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ICreditCardSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
        bool ProcessCreditCardDetails(IList<CreditCardDetails> creditCardDetails);
    }
}
