/*
 * Submitted image field referencing an image and an optional preview.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class ImageFieldSubmitModel : FieldSubmitModelBase
	{
		public ImageGuid? Image { get; set; }
		public ImageGuid? PreviewImage { get; set; }
	}
}
