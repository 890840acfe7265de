namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	/// <summary>
	/// Free-text field value.
	/// </summary>
	public class TextFieldSubmitModel : FieldSubmitModelBase
	{
		public string Value { get; set; } = "";
	}
}
