/*
 * Submitted label field that carries a Url string, empty by default.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class LabelFieldSubmitModel : FieldSubmitModelBase
	{
		public string Url { get; set; } = "";
	}
}
