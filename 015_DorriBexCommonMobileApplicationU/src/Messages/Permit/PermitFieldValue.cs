/*
 * One titled value of a permit, held in typed slots: a string that starts empty, or nullable
 * boolean, date and date-time values.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitFieldValue : MobileMessageBase
    {
		public string Title { get; set; } = "";
		public string ValueString { get; set; } = "";
		public bool? ValueBoolean { get; set; }
		/// <summary>
		/// NodaTime LocalDate and LocalDateTime carry no time zone, so they hold wall-clock
		/// readings.
		/// </summary>
		public LocalDate? ValueDate { get; set; }
		public LocalDateTime? ValueDateTime { get; set; }
		public bool? TitleHeading { get; set; }
	}
}
