/*
 * Shared base of submitted form fields: identifier, title and an error text that starts empty.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public abstract class FieldSubmitModelBase
	{
		public FormFieldGuid Guid { get; set; }
		public string Title { get; set; } = "";
		public string Error { get; set; } = "";
	}
}
