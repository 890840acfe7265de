/*
 * The two encodings an image can be saved in.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum ImageFormat
    {
        Jpeg,
        Png
    }
}
