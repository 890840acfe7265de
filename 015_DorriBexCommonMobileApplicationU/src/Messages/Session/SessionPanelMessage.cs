/*
 * A panel shown with a session: heading, localised message, optional expiry instant, and alert
 * color and icon enums.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionPanelMessage
	{
		public string Heading { get; set; } = "";
		public LocalisedMessage Message { get; set; } = new LocalisedMessage();

		/// <summary>
		/// Null means no expiry is given.
		/// </summary>
		public Instant? Expiry { get; set; }

		public AlertColorEnum Color { get; set; }
		public AlertIconEnum Icon { get; set; }
	}
}
