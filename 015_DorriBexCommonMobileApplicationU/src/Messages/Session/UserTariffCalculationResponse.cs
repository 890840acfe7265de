/*
 * Priced result of a tariff calculation: start and finish as LocalDateTime, a decimal duration,
 * the calculated amount, the tariff id and an error message that starts empty.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class UserTariffCalculationResponse : MobileResponseMessageBase
	{
		public LocalDateTime StartTime { get; set; }
		public LocalDateTime FinishTime { get; set; }
		public decimal DurationInMinutes{ get; set; }
		public decimal CalculatedAmount { get; set; }
		public TariffGuid TariffGuid { get; set; }
		public string ErrorMessage { get; set; } = "";
	}
}
