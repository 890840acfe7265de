/*
 * Carries the data for a payment: the available payment types, the total cost, an optional card
 * guid, an optional processor guid, and the processor token and token details strings.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Payment
{
    public class MakePaymentModel : IContextualService
    {
        public List<PaymentTypeBase> PaymentTypes { get; set; } = new();
        public decimal TotalCost { get; set; }
        public CardGuid? CardGuid { get; set; }
        public Guid? ProcessorGuid { get; set; }
        public string ProcessorToken { get; set; } = "";
        public string TokenDetails { get; set; } = "";
    }
}
