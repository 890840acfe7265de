/*
 * Site card update result that exposes ErrorMessage through IHasErrorMessage and returns a list of
 * CreditCardDetails.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class SiteCreditCardUpdateResponse : MobileResponseMessageBase, IHasErrorMessage
    {
        public string ErrorMessage { get; set; } = ""!;

        public List<CreditCardDetails> CreditCardDetails { get; set; } = [];
    }
}
