/*
 * Submitted select list field: the list of options and the chosen string.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class SelectListFieldSubmitModel : FieldSubmitModelBase
	{
		public List<string> Items { get; set; } = [];
		public string Value { get; set; } = "";
	}
}
