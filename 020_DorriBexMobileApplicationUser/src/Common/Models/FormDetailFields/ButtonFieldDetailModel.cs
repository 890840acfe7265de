/*
 * Form detail field shown as a button, with only base data.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormDetailFields
{
	public class ButtonFieldDetailModel : FieldDetailModelBase
	{
	}
}
