/*
 * Full state of one session as kept in sync; it is the item type that SessionSyncResponse carries
 * through SyncResponseBase<SessionDetails>. Start and optional end times come both as Instant and
 * as zone-less LocalDateTime, alongside amounts, site, zone and vehicle ids, event history,
 * add-ons and panel messages.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionDetails : SyncMessageBase
	{
		/// <summary>
		/// Unlike Location and Currency, LocationAddress, Vehicle and the discount texts have no
		/// initializer and start null.
		/// </summary>
		public string LocationAddress { get; set; }
		public List<SessionEventDetails> EventDetails { get; set; } = new List<SessionEventDetails>();
		public Instant StartTimeUTC { get; set; }
		public LocalDateTime StartTimeLocal { get; set; }
		/// <summary>
		/// EndTimeUTC and EndTimeLocal are nullable each on its own.
		/// </summary>
		public Instant? EndTimeUTC { get; set; }
		public LocalDateTime? EndTimeLocal { get; set; }
		public decimal Amount { get; set; }
		public SiteGuid SiteGuid { get; set; }
		public bool IsOnStreet { get; set; }
		public bool IsOffStreet { get; set; }
		public List<SessionAddOnDetails> AddOns { get; set; } = new List<SessionAddOnDetails>();
		public string Vehicle { get; set; }
		public bool RequireVehicle { get; set; }
		public bool PaymentInvalid { get; set; }
		/// <summary>
		/// Nullable flags: null is a third state apart from false, so HasValue must be checked
		/// before Value is read.
		/// </summary>
		public bool? CanParkAgain { get; set; }
		public List<SessionPanelMessage> Panels { get; set; } = new List<SessionPanelMessage>();
		public VehicleGuid VehicleGuid { get; set; }
		public string Location { get; set; } = "";
		public ZoneGuid ZoneGuid { get; set; }
		public System.Guid? GroupGuid { get; set; }
		public bool? CanExtend { get; set; }
		public string Currency { get; set; } = "";
		public decimal PayerAmountGross { get; set; }
		public decimal PayerRefundGross { get; set; }
		public string DiscountCalcText { get; set; }
		public decimal? DiscountAmount { get; set; }
		public string DiscountName { get; set; }
	}
}
