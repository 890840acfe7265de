/*
 * Shared base of form detail fields: identifier and title.
 */
namespace DorriBex.Mobile.Application.User.Common.Models.FormDetailFields
{
	public abstract class FieldDetailModelBase
	{
		public Guid Guid { get; set; }
		public string Title { get; set; } = "";
	}
}
