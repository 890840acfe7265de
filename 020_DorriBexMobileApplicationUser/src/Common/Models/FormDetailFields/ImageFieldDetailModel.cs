/*
 * Form detail field referencing an image and an optional preview image.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.FormDetailFields
{
	public class ImageFieldDetailModel : FieldDetailModelBase
	{
		public ImageGuid? Image { get; set; }
		public ImageGuid? PreviewImage { get; set; }
	}
}
