/*
 * Loads form images by image key, first from the on-disk image cache and otherwise from the API,
 * then caches the result and reports it through callbacks. There are two overload sets, one for
 * form guids and one for form definition guids; the shorter overloads pass null for the optional
 * callbacks and forward to the full version. A cache hit is handled at once on the calling thread.
 * On a miss, requiresLoading is called, then a background task rechecks the cache, fetches and
 * saves the image, and calls onSuccess or onFail on the UI thread.
 */
using System;

using Android.Graphics;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

using ImageFormat = DorriBex.Mobile.Application.User.Common.Enumerations.ImageFormat;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    [RegisterSingleton<IFormImageProvider>]
    public class FormImageProvider : IFormImageProvider
    {
        private readonly IApiService _apiService;
        private readonly IThreadManager _threadManager;
        /// <summary>
        /// Entries are keyed only by the image key, so the same image requested for different forms
        /// or form types shares one cache entry.
        /// </summary>
        private readonly IImageDiskCacheProvider _imageDiskCache;

        public FormImageProvider(
            IThreadManager threadManager,
            IImageDiskCacheProvider imageDiskCache,
            IApiService apiService)
        {
            _threadManager = threadManager;
            _imageDiskCache = imageDiskCache;
            _apiService = apiService;
        }

        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.FormGuid formGuid,
            DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType,
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess)
        {
            LoadImage(formGuid, formType, key, onSuccess, null, null);
        }

        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.FormGuid formGuid,
            DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType,
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess,
            Action requiresLoading)
        {
            LoadImage(formGuid, formType, key, onSuccess, requiresLoading, null);
        }

        /// <summary>
        /// The full overload. onSuccess must be non-null because both the hit path and the fetched
        /// path call it; requiresLoading and onFail may be null and are then skipped.
        /// </summary>
        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.FormGuid formGuid,
            DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType,
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess,
            Action requiresLoading,
            Action onFail)
        {
            // This synchronous read and decode runs on the calling thread; on a hit, onSuccess is
            // called right here and requiresLoading is never called.
            Bitmap image = _imageDiskCache.Retrieve(key.ToString());

            if (image != null)
            {
                onSuccess.Invoke(image);
                return;
            }

            // Called before the background work is queued, so it always runs before onSuccess or
            // onFail for this request.
            if (requiresLoading != null)
                requiresLoading();

            // The returned task is not awaited, so LoadImage returns before the image has loaded.
            _threadManager.RunOnBackgroundThreadAsync(async () =>
            {
                // Checked again because another load for the same key may have saved the image
                // between the first check and this point.
                image = _imageDiskCache.Retrieve(key.ToString());

                if (image != null)
                {
                    await _threadManager.RunOnUiThreadAsync(() => onSuccess.Invoke(image));
                    return;
                }

                var result =
                    await _apiService.FetchFormImageAsync(formGuid, formType, key);

                image = result.Image;
                ImageFormat imageFormat = result.ImageFormat;

                if (image != null)
                {
                    // Saved in the format the server reported; the save result is not checked, so
                    // onSuccess runs even if caching failed.
                    _imageDiskCache.Save(key.ToString(), image, imageFormat);

                    await _threadManager.RunOnUiThreadAsync(() => onSuccess.Invoke(image));
                    return;
                }

                // A null image from the fetch ends up here; with no onFail, the request ends
                // without any callback.
                if (onFail != null)
                    await _threadManager.RunOnUiThreadAsync(() => onFail());
            });
        }

        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.FormDefinitionGuid formGuid,
            DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType,
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess)
        {
            LoadImage(formGuid, formType, key, onSuccess, null, null);
        }

        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.FormDefinitionGuid formGuid,
            DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType,
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key,
            Action<Bitmap> onSuccess,
            Action requiresLoading)
        {
            LoadImage(formGuid, formType, key, onSuccess, requiresLoading, null);
        }

        /// <summary>
        /// Works the same as the FormGuid version, except that a form definition guid is passed to
        /// the fetch.
        /// </summary>
        public void LoadImage(
            DorriBex.Common.Mobile.Application.UserLib.Guids.FormDefinitionGuid formGuid,
            DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType,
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

                Common.Models.ImageFetchResponse result =
                    await _apiService.FetchFormImageAsync(formGuid, formType, key);

                image = result.Image;
                ImageFormat imageFormat = result.ImageFormat;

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
    }
}
