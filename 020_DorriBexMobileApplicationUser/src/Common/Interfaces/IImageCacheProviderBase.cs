/*
 * An image cache keyed by image guid. Reads can be asynchronous and return the image paired with
 * its key, non-blocking through TryGetImage, or callback-based with optional loading and failure
 * notices.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IImageCacheProviderBase
    {
        Task<Tuple<Bitmap, ImageGuid>> GetImageAsync(ImageGuid key);
        bool TryGetImage(ImageGuid key, out Bitmap image);
        void LoadImage(ImageGuid key, Action<Bitmap> onSuccess);
        void LoadImage(ImageGuid key, Action<Bitmap> onSuccess, Action requiresLoading);
        void LoadImage(ImageGuid key, Action<Bitmap> onSuccess, Action requiresLoading, Action onFail);
    }
}
