/*
 * One entry in a session's event history: an enum type, its time as both LocalDateTime and
 * Instant, an optional amount and a text that starts empty.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionEventDetails
	{
		public SessionEndUserEventTypeEnum Type { get; set; }
		public LocalDateTime DateTime { get; set; }
		public Instant Instant { get; set; }
		public decimal? Value { get; set; }
		public string Details { get; set; } = "";
	}
}
