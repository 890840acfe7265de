using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	/// <summary>
	/// Payload of SessionAddRequest. StartTime is a NodaTime LocalDateTime, so it carries no time
	/// zone or offset.
	/// </summary>
	public class SessionAddDetails : MobileMessageBase
	{
		/// <summary>
		/// The time we emergence into the Venue.
		/// </summary>
		public LocalDateTime StartTime { get; set; }
		/// <summary>
		/// How long we expect to be in the Venue.
		/// </summary>
		public int DurationInMinutes { get; set; }
		/// <summary>
		/// The vehicle in which we arrived.
		/// </summary>
		public VehicleGuid VehicleGuid { get; set; }
		/// <summary>
		/// Defaults to false, so the stay stays unconfirmed unless the sender sets it.
		/// </summary>
		public bool Confirmed { get; set; } = false;
		/// <summary>
		/// From a prior call to SessionProvisional.  If present, then this
		/// Session is <i>Confirmed</i>.  If null, then this <c>Session</c>
		/// is <i>Confirmed</i> only if a prior call to <c>SessionProvisional</c>
		/// (in parallel with this call to <c>SessionAdd</c>) created a <i>Confirmed</i>
		/// Session.
		/// </summary>
		public SessionProvisionalGuid? ProvisionalSessionGuid { get; set; }
		public string BayNumber { get; set; } = "";
	}
}
