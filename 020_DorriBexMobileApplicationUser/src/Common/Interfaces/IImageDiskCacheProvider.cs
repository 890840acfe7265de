/*
 * Saves bitmaps to named files in a chosen format and reads them back by file name.
 */
using Android.Graphics;
using DorriBex.Mobile.Application.User.Common.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IImageDiskCacheProvider
    {
        bool Save(string filename, Bitmap image, ImageFormat imageFormat);
        Bitmap Retrieve(string filename);
    }
}
