/*
 * Reply to an image upload, with nullable guids for the image and its preview and a nullable Error
 * string.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Form
{
    public class FormImageUploadResponse : MobileResponseMessageBase
    {
        public ImageGuid? ImageGuid { get; set; }
        public ImageGuid? PreviewImageGuid { get; set; }
        public string? Error { get; set; }
    }
}
