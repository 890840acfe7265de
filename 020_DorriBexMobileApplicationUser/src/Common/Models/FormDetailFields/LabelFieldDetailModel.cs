/*
 * Form detail field shown as a label, with only base data.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormDetailFields
{
	public class LabelFieldDetailModel : FieldDetailModelBase
	{
	}
}
