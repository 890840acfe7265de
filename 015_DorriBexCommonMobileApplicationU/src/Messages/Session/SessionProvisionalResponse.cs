/*
 * Quote for a provisional session: bay and duration errors and information, tariff, conflict, zone
 * and special-event texts, and the total cost. Its ProvisionalSessionGuid is what
 * SessionProvisionalConfirmRequest sends back, with ExpireInstant alongside; start and finish come
 * both as LocalDateTime and Instant.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionProvisionalResponse : MobileResponseMessageBase
	{
		public string BayError { get; set; } = "";
		public string DurationError { get; set; } = "";
		public string BayInformation { get; set; } = "";
		public string DurationInformation { get; set; } = "";
		public string TariffName { get; set; } = "";
		public string GenericError { get; set; } = "";
		public string ConflictMessage { get; set; } = "";
		public string ZoneDetails { get; set; } = "";
		public string SpecialEventInfo { get; set; } = "";
		public decimal TotalCost { get; set; }
		public TariffGuid TariffGuid { get; set; }
		public SessionProvisionalGuid ProvisionalSessionGuid { get; set; }
		public Instant ExpireInstant { get; set; }
		public LocalDateTime StartDateTime { get; set; }
		public Instant StartInstant { get; set; }
		public LocalDateTime FinishDateTime { get; set; }
		public Instant FinishInstant { get; set; }
		/// <summary>
		/// Starts as an empty list, just as every string here starts empty.
		/// </summary>
		public List<SessionPanelMessage> Panels { get; set; } = new List<SessionPanelMessage>();
	}
}
