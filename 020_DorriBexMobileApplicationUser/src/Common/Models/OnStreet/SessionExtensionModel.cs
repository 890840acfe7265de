/*
 * Holds the state of extending a parking session: the session, its current and new finish times,
 * the payment, the chosen park mode with its inputs, and the rate panel content.
 * EffectiveDurationInMinutes turns whichever park mode is selected into whole minutes, reading the
 * clock only for the two modes that aim at a point in time.
 */
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;

using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.Models.OnStreet
{
	public class SessionExtensionModel : IContextualService
	{

		// Other

		public SessionGuid SessionGuid { get; set; }
		public AlarmTypeEnum AlarmType { get; set; }
		public TimeSpan NewDuration { get; set; }
		public decimal TotalCost { get; set; }
		public Instant ExpireInstant { get; set; }

		// Session Extension

		public SessionExtensionGuid SessionExtensionGuid { get; set; }
		public LocalDateTime StartDateTime { get; set; }
		public LocalDateTime FinishDateTime { get; set; }
		public LocalDateTime ExistingFinishDateTime { get; set; }
		public Instant FinishInstant { get; set; }
		public MakePaymentModel MakePaymentModel { get; set; }
		public ParkButtonTypeEnum ParkButtonType { get; set; }
		public ParkTypeEnum ParkType { get; set; }
		/// <summary>
		/// Decimal so fractional amounts can be entered; ParkFor_DurationType gives the unit.
		/// </summary>
		public decimal ParkFor_Duration { get; set; }
		public DurationTypeEnum ParkFor_DurationType { get; set; }
		public LocalTime ParkUntil_Time { get; set; }
		public IsoDayOfWeek ParkUntil_Day { get; set; }
		public LocalDateTime ParkUntilSpecific_Time { get; set; }

		/// <summary>
		/// ParkFor rounds its amount down to whole minutes: Minutes is taken as is, Days times
		/// 1440, and any other type is treated as hours, so 1.5 hours gives 90 and 0.5 days gives
		/// 720.
		/// </summary>
		public int EffectiveDurationInMinutes(IClock clock)
		{
			if (ParkType == ParkTypeEnum.ParkFor)
			{
				if (ParkFor_DurationType == DurationTypeEnum.Minutes)
				{
					return (int)Math.Floor(ParkFor_Duration);
				}
				if (ParkFor_DurationType == DurationTypeEnum.Days)
				{
					return (int)Math.Floor(ParkFor_Duration * 24 * 60);
				}
				return (int)Math.Floor(ParkFor_Duration * 60);
			}
			// The other two modes measure from the clock's current local date-time, so repeated
			// calls give different results.
			var now = clock.LocalDateTime();
			if (ParkType == ParkTypeEnum.ParkUntil)
			{
				// Starts from today at the chosen time; if today is not the chosen weekday it
				// moves to the next date on that weekday, keeping the time.
				var until = now.Date.At(ParkUntil_Time);
				if (until.DayOfWeek != ParkUntil_Day)
				{
					until = until.Next(ParkUntil_Day);
				}

				// With Minutes as the only unit, the whole span is counted in minutes and
				// truncated, so a target 2h 30m 40s ahead gives 150.
				return (int)Period.Between(now, until, PeriodUnits.Minutes).Minutes;
			}
			// Any type other than the two above uses the specific date-time, and a target in the
			// past gives a negative count.
			return (int)Period.Between(now, ParkUntilSpecific_Time, PeriodUnits.Minutes).Minutes;
		}

		// Zone Row

		public string Location { get; set; } = "";

		// Rates Panel

		public string DurationInformation { get; set; } = "";
		public string SpecialEventInfo { get; set; } = "";
		public List<SessionPanelModel> Panels { get; set; } = new();
		public List<SessionRateModel> Rates { get; set; } = new();
		public List<ZoneButtonDetail> ZoneButtons { get; set; } = new();
		public bool CanBeInitialised { get; set; } = true;

		// Enums

		public enum ParkButtonTypeEnum
		{
			/// <summary>
			/// Records which button was pressed: either park mode, one of four zone buttons, or
			/// None.
			/// </summary>
			None,
			ParkFor,
			ParkUntil,
			ZoneButton1,
			ZoneButton2,
			ZoneButton3,
			ZoneButton4
		}

		public enum ParkTypeEnum
		{
			/// <summary>
			/// Selects the branch EffectiveDurationInMinutes takes; ParkFor is the enum's zero
			/// value, so a new model computes from ParkFor_Duration.
			/// </summary>
			ParkFor,
			ParkUntil,
			ParkUntilSpecific
		}
	}
}
