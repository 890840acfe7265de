/*
 * Result of adding a session: separate error and information texts for bay and duration, a generic
 * error, the tariff name and id, the total cost, a SessionAddDetails item, and a provisional
 * session id with its expiry. Each text starts empty and Item starts non-null, so after
 * construction a reader tests for empty strings rather than null.
 */
using NodaTime;
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

using DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;


namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionAddResponse : MobileResponseMessageBase
	{
		public string BayError { get; set; } = "";
		public string DurationError { get; set; } = "";
		public string BayInformation { get; set; } = "";
		public string DurationInformation { get; set; } = "";
		public string TariffName { get; set; } = "";
		public string GenericError { get; set; } = "";
		public decimal TotalCost { get; set; }
		public SessionAddDetails Item { get; set; } = new SessionAddDetails();
		public TariffGuid TariffGuid { get; set; }
		public SessionProvisionalGuid ProvisionalSessionGuid { get; set; }
		/// <summary>
		/// A NodaTime Instant, a point on the global timeline independent of any time zone.
		/// </summary>
		public Instant ExpireInstant { get; set; }
	}

}
