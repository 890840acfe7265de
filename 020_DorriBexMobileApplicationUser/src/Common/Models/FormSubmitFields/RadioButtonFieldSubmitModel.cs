/*
 * Submitted radio button field: the list of options and the chosen string.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class RadioButtonFieldSubmitModel : FieldSubmitModelBase
	{
		public List<string> Items { get; set; } = new();
		public string Value { get; set; } = "";
	}
}
