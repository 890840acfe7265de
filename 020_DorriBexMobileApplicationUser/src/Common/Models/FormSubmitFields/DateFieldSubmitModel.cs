/*
 * Submitted date field holding a local date with no time.
 */
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class DateFieldSubmitModel : FieldSubmitModelBase
	{
		public LocalDate Value { get; set; }
	}
}
