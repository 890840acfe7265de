/*
 * Request to remove a card by its CardGuid, with flags for a confirmation step.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardRemoveRequest : MobileRequestMessageBase
    {
        /// <summary>
        /// Nullable, so an omitted value stays null and can be told apart from an explicit false;
        /// IsConfirm is a plain bool.
        /// </summary>
        public bool? SupportsConfirm { get; set; }
        public bool IsConfirm { get; set; }
        public CardGuid Guid { get; set; }
    }
}
