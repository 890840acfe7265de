/*
 * Base class for image providers that look images up in the on-disk image cache and, on a miss,
 * download them through DownloadImageFromServerAsync, which each subclass supplies. A downloaded
 * image is saved back under its key, in the format the download reported, before it is handed out.
 * GetImageAsync returns the result as a task, TryGetImage reads the cache only, and LoadImage
 * reports through callbacks, calling them on the UI thread when the work runs in the background.
 */
using System;
using System.Threading.Tasks;

using Android.Graphics;

using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    public abstract class ImageCacheProviderBase
    {
        private readonly IThreadManager _threadManager;
        private readonly Interfaces.IImageDiskCacheProvider _imageDiskCache;

        protected ImageCacheProviderBase(
            IThreadManager threadManager,
            Interfaces.IImageDiskCacheProvider imageDiskCache)
        {
            _threadManager = threadManager;
            _imageDiskCache = imageDiskCache;
        }

        /// <summary>
        /// Runs the cache check and any download on a background thread and pairs the result with
        /// the requested key. The bitmap is null when neither the cache nor the server had the
        /// image.
        /// </summary>
        public Task<Tuple<Bitmap, DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid>> GetImageAsync(
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key)
        {
            return
                _threadManager.RunOnBackgroundThreadAsync(
                    async () =>
                    {
                        Bitmap image = _imageDiskCache.Retrieve(key.ToString());

                        if (image != null)
                            return new Tuple<Bitmap, DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid>(image, key);

                        var tuple = await DownloadImageFromServerAsync(key);

                        image = tuple.Item1;

                        // Only non-null images are cached, so a failed download is tried again on
                        // the next request.
                        if (image != null)
                            _imageDiskCache.Save(key.ToString(), image, tuple.Item2);

                        return new Tuple<Bitmap, DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid>(image, key);
                    });
        }

        /// <summary>
        /// Reads and decodes from disk on the calling thread and never downloads.
        /// </summary>
        public bool TryGetImage(DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key, out Bitmap image)
        {
            image = _imageDiskCache.Retrieve(key.ToString());

            return image != null;
        }

        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess)
        {
            LoadImage(key, onSuccess, null, null);
        }

        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess,
            Action requiresLoading)
        {
            LoadImage(key, onSuccess, requiresLoading, null);
        }

        /// <summary>
        /// A hit is delivered synchronously without calling requiresLoading. A miss calls
        /// requiresLoading first, then on a background thread rechecks the cache in case another
        /// load saved the image meanwhile, downloads, saves, and posts onSuccess or onFail to the
        /// UI thread. The background task is not awaited.
        /// </summary>
        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess,
            Action requiresLoading,
            Action onFail)
        {
            Bitmap image = _imageDiskCache.Retrieve(key.ToString());

            if (image != null)
            {
                onSuccess.Invoke(image);
                return;
            }

            if (requiresLoading != null)
                requiresLoading();

            _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                image = _imageDiskCache.Retrieve(key.ToString());

                if (image != null)
                {
                    await _threadManager.RunOnUiThreadAsync(() => onSuccess.Invoke(image));
                    return;
                }

                Tuple<Bitmap, Common.Enumerations.ImageFormat> newImage =
                    await DownloadImageFromServerAsync(key);

                image = newImage.Item1;
                Common.Enumerations.ImageFormat imageFormat = newImage.Item2;

                if (image != null)
                {
                    _imageDiskCache.Save(key.ToString(), image, imageFormat);

                    await _threadManager.RunOnUiThreadAsync(() => onSuccess.Invoke(image));

                    return;
                }

                if (onFail != null)
                    await _threadManager.RunOnUiThreadAsync(() => onFail());
            });
        }

        /// <summary>
        /// The callers in this class treat a null bitmap as a failed download; the returned format
        /// decides how the image is compressed into the cache.
        /// </summary>
        protected abstract Task<Tuple<Bitmap, Common.Enumerations.ImageFormat>> DownloadImageFromServerAsync(
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key);
    }
}
