/*
 * Extension forms of NullIfEmpty for ImageGuid, callable with method syntax on a nullable
 * ImageGuid.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class ImageGuidExtensions
{
    /// <summary>
    /// Null or Empty gives null; otherwise the underlying value is returned.
    /// </summary>
    public static ImageGuid? NullIfEmpty(
        this ImageGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == ImageGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static ImageGuid? NullIfEmpty(
        this ImageGuid value)
    {
        if (value == ImageGuid.Empty)
        {
            return null;
        }

        return value;
    }
}
