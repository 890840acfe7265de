/*
 * Zoned extension quote, like SessionExtensionResponse but adding PaymentDetails and a list of
 * SessionRateMessage rates; its SessionExtensionGuid is what SessionZonedExtensionConfirmRequest
 * sends. Times come as LocalDateTime and Instant pairs.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedExtensionResponse : MobileResponseMessageBase
	{
		public string Message { get; set; } = "";
		public string DurationError { get; set; } = "";
		public decimal DurationInMinutes { get; set; }
		public decimal TotalCost { get; set; }
		/// <summary>
		/// Unlike the other strings here, GenericError has no initializer and starts null.
		/// </summary>
		public string GenericError { get; set; }
		public SessionExtensionGuid SessionExtensionGuid { get; set; }
		public Instant ExpireInstant { get; set; }
		public LocalDateTime NewFinishTime { get; set; }
		public LocalDateTime FinishDateTime { get; set; }
		public LocalDateTime StartDateTime { get; set; }
		public Instant FinishInstant { get; set; }
		public Instant StartInstant { get; set; }
		public PaymentDetails PaymentDetails { get; set; }
		public string SpecialEventInfo { get; set; } = "";
		/// <summary>
		/// Rates has no initializer either and is null until set, while Panels starts as an empty
		/// list.
		/// </summary>
		public List<SessionRateMessage> Rates { get; set; }
		public List<SessionPanelMessage> Panels { get; set; } = new List<SessionPanelMessage>();
	}
}
