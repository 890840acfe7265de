/*
 * Zoned provisional quote: bay and duration errors and information, tariff, conflict, zone and
 * special-event texts, PaymentDetails, rates and panels. Its SessionProvisionalGuid is what
 * SessionZonedProvisionalConfirmRequest sends, with ExpireInstant alongside, and start and finish
 * come as LocalDateTime and Instant. Unlike SessionProvisionalResponse it has no TotalCost.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedProvisionalResponse : MobileResponseMessageBase
	{
		public string BayError { get; set; } = "";
		public string DurationError { get; set; } = "";
		public string BayInformation { get; set; } = "";
		public string DurationInformation { get; set; } = "";
		public string TariffName { get; set; } = "";
		public string ConflictMessage { get; set; } = "";
		public string ZoneDetails { get; set; } = "";
		public string SpecialEventInfo { get; set; } = "";
		/// <summary>
		/// GenericError is the only string here without an initializer, so it starts null.
		/// </summary>
		public string GenericError { get; set; }

		public TariffGuid TariffGuid { get; set; }
		public SessionProvisionalGuid SessionProvisionalGuid { get; set; }
		public Instant ExpireInstant { get; set; }
		public LocalDateTime StartDateTime { get; set; }
		public Instant StartInstant { get; set; }
		public LocalDateTime FinishDateTime { get; set; }
		public Instant FinishInstant { get; set; }
		public PaymentDetails PaymentDetails { get; set; }
		/// <summary>
		/// Rates starts null; Panels starts as an empty list.
		/// </summary>
		public List<SessionRateMessage> Rates { get; set; }
		public List<SessionPanelMessage> Panels { get; set; } = new List<SessionPanelMessage>();
	}
}
