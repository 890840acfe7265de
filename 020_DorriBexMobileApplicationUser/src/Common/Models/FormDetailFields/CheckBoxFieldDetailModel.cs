/*
 * Form detail field holding a checkbox's boolean value.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormDetailFields
{
	public class CheckBoxFieldDetailModel : FieldDetailModelBase
	{
		public bool Value { get; set; }
	}
}
