/*
 * Form field that refers to an image and its preview by nullable ImageGuid values, the same types
 * FormImageUploadResponse returns. It also holds int Width and Height.
 */
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.ImageField")]
    public class ImageFieldMessage : FieldMessageBase
    {
        public ImageGuid? Image { get; set; }
        public ImageGuid? PreviewImage { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
