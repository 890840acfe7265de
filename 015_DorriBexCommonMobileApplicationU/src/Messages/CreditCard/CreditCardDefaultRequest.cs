/*
 * Request naming one card by its CardGuid, held in a property called simply Guid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardDefaultRequest : MobileRequestMessageBase
    {
        public CardGuid Guid { get; set; }
    }
}
