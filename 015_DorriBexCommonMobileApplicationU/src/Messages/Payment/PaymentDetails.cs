/*
 * Bundles a decimal TotalCost with a list typed as PaymentTypeBase, so Android, Apple and card
 * payment types can share one list.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment
{
    public class PaymentDetails : MobileMessageBase
    {
        public decimal TotalCost { get; set; }
        public List<PaymentTypeBase> PaymentTypes { get; set; } = new List<PaymentTypeBase>();
    }
}
