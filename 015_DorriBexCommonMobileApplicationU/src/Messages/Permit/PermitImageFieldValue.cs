/*
 * Field value that adds optional image and preview-image ids to the inherited titled value slots.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitImageFieldValue : PermitFieldValue
	{
		public ImageGuid? Image { get; set; }
		public ImageGuid? PreviewImage { get; set; }
	}
}
