/*
 * Submitted checkbox field holding one boolean value.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class CheckBoxFieldSubmitModel : FieldSubmitModelBase
	{
		public bool Value { get; set; }
	}
}
