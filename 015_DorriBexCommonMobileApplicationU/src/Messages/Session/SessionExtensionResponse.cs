/*
 * Quote for extending a session: cost, duration, the SessionExtensionGuid later sent in
 * SessionExtensionConfirmRequest, and an ExpireInstant. Start, finish and new finish come as
 * zone-less LocalDateTime values, with start and finish also as Instants.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionExtensionResponse : MobileResponseMessageBase
	{
		public string Message { get; set; } = "";
		public string GenericError { get; set; } = "";
		public string DurationError { get; set; } = "";
		/// <summary>
		/// Decimal, unlike the int minutes in SessionExtensionRequest, so it can hold fractions
		/// such as 30.5.
		/// </summary>
		public decimal DurationInMinutes { get; set; }
		public decimal TotalCost { get; set; }
		public SessionExtensionGuid SessionExtensionGuid { get; set; }
		public Instant ExpireInstant { get; set; }
		public LocalDateTime NewFinishTime { get; set; }
		public LocalDateTime FinishDateTime { get; set; }
		public LocalDateTime StartDateTime { get; set; }
		public Instant FinishInstant { get; set; }
		public Instant StartInstant { get; set; }
		public string SpecialEventInfo { get; set; } = "";
		public List<SessionPanelMessage> Panels { get; set; } = new List<SessionPanelMessage>();
    }
}
