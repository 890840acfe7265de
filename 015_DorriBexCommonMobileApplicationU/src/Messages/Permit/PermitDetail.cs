/*
 * Describes one permit as a list of titled field values plus three flags named after the cancel,
 * renew-cancel and payment-retry requests.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitDetail : MobileMessageBase
    {
		public PermitGuid Guid { get; set; }
		/// <summary>
		/// Starts as an empty list, so an unfilled detail has no fields rather than null.
		/// </summary>
		public List<PermitFieldValue> Fields { get; set; } = new List<PermitFieldValue>();
		public bool CanCancel { get; set; }
		public bool CanRenewCancel { get; set; }
		public bool CanPaymentRetry { get; set; }
    }
}
