/*
 * Collects the zone, bay, vehicle, cost, rates, panels and zone buttons for a parking session
 * being created, together with the parking option the user chose. It turns that option into a
 * duration in whole minutes measured from the clock's current local time. The model implements
 * IContextualService.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.OnStreet
{
    public class SessionCreateModel : IContextualService
    {
        public enum ParkButtonTypeEnum
        {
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
            ParkFor,
            ParkUntil,
            ParkUntilSpecific
        }

        public string BayNumber { get; set; } = "";
        public ZoneGuid ZoneGuid { get; set; }
        public string ZoneId { get; set; } = "";
        public string ZoneName { get; set; } = "";
        public string ZoneBay { get; set; } = "";
        public string BayInformation { get; set; } = "";
        public VehicleGuid? VehicleGuid { get; set; }
        public bool HasBays { get; set; }
        public bool HasZoneInfo { get; set; }
        public string Discount { get; set; } = null!;
        public string DiscountHeading { get; set; } = null!;
        public Instant FinishInstant { get; set; }
        public string DurationInformation { get; set; } = ""!;
        public string SpecialEventInfo { get; set; } = ""!;
        public VehicleModel? Vehicle { get; set; }
        public AlarmTypeEnum AlarmType { get; set; }
        public decimal TotalCost { get; set; }
        public Instant ExpireInstant { get; set; }
        public SessionProvisionalGuid SessionProvisionalGuid { get; set; }
        public MakePaymentModel? MakePaymentModel { get; set; }
        public SessionGuid? ParkAgainSessionGuid { get; set; }
        public List<SessionPanelModel> Panels { get; set; } = new();
        public List<SessionRateModel> Rates { get; set; } = new();
        public List<ZoneButtonDetail> ZoneButtons { get; set; } = new();

        /// <summary>
        /// EffectiveDurationInMinutes reads only the fields that match the current ParkType and
        /// ignores the rest.
        /// </summary>
        public ParkButtonTypeEnum ParkButtonType { get; set; }
        public ParkTypeEnum ParkType { get; set; }
        public decimal ParkFor_Duration { get; set; }
        public DurationTypeEnum ParkFor_DurationType { get; set; }
        public LocalTime ParkUntil_Time { get; set; }
        public IsoDayOfWeek ParkUntil_Day { get; set; }
        public LocalDateTime ParkUntilSpecific_Time { get; set; }

        public int EffectiveDurationInMinutes(IClock clock)
        {
            // ParkFor does not use the clock. Flooring gives 90 for 1.5 hours, 720 for 0.5 days
            // and 2 for 2.7 minutes.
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

                // Any duration type other than Minutes or Days is treated as hours.
                return (int)Math.Floor(ParkFor_Duration * 60);
            }

            var now = clock.LocalDateTime();
            if (ParkType == ParkTypeEnum.ParkUntil)
            {
                // Starts today at the chosen time. If today is a different weekday, it moves to
                // that weekday's next date at the same time, so from Monday 10:00 a target of
                // Wednesday 09:30 gives 2850. If today is already that weekday and the time has
                // passed, the target stays in the past and the result is negative.
                var target = now.Date.At(ParkUntil_Time);
                if (target.DayOfWeek != ParkUntil_Day)
                {
                    target = target.Next(ParkUntil_Day);
                }

                // Period.Between with PeriodUnits.Minutes counts whole minutes only.
                var diff = Period.Between(now, target, PeriodUnits.Minutes).Minutes;
                return (int)diff;
            }

            // Any other ParkType uses the fixed date and time; a value in the past gives a
            // negative count.
            var d2 = Period.Between(now, ParkUntilSpecific_Time, PeriodUnits.Minutes).Minutes;
            return (int)d2;
        }
    }
}
