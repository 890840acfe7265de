/*
 * Submitted button field carrying only the base data.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class ButtonFieldSubmitModel : FieldSubmitModelBase
	{
	}
}
