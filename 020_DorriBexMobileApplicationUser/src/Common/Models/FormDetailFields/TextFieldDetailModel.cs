/*
 * Form detail field holding a text value, empty by default.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormDetailFields
{
	public class TextFieldDetailModel : FieldDetailModelBase
	{
		public string Value { get; set; } = "";
	}
}
