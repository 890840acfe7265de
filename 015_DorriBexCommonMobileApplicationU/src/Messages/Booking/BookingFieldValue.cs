/*
 * One titled row of booking detail. It holds a string value plus nullable boolean, date and
 * date-time values, and a nullable flag that marks the title as a heading.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingFieldValue : MobileMessageBase
    {
        public string Title { get; set; } = ""!;
        public bool? TitleHeading { get; set; }
        public string ValueString { get; set; } = ""!;
        public bool? ValueBoolean { get; set; }
        public LocalDate? ValueDate { get; set; }
        public LocalDateTime? ValueDateTime { get; set; }
    }
}
