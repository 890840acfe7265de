/*
 * Submitted date-time field holding a local date and time.
 */
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class DateTimeFieldSubmitModel : FieldSubmitModelBase
	{
		public LocalDateTime Value { get; set; }
	}
}
