/*
 * Removal result with a confirmation text, an error message exposed through IHasErrorMessage, and
 * a list of CreditCardDetails.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardRemoveResponse : MobileResponseMessageBase, IHasErrorMessage
    {
        public string ConfirmationMessage { get; set; }
        public string ErrorMessage { get; set; } = ""!;

        public List<CreditCardDetails> CreditCardDetails { get; set; } = [];
    }
}
