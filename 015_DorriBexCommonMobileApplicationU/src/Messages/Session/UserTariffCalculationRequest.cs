/*
 * Asks for a tariff price given zone, area and site ids, an optional bay, a zone-less
 * LocalDateTime start and a duration in whole minutes, such as 60 from 09:00.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class UserTariffCalculationRequest : MobileRequestMessageBase
	{
		public ZoneGuid	ZoneGuid { get; set; }
		public BayGuid? BayGuid { get; set; }
		public AreaGuid AreaGuid { get; set; }
		public SiteGuid SiteGuid { get; set; }
		public LocalDateTime StartTime { get; set; }
		public int DurationInMinutes { get; set; }
	}
}
