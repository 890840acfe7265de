/*
 * Provides map marker images through the base class's cache-then-download flow, supplying only the
 * download step, which asks the API for the marker image by key. It is registered as a singleton
 * for IMapMarkerImageProvider.
 */
using System;
using System.Threading.Tasks;

using Android.Graphics;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

using ImageFormat = DorriBex.Mobile.Application.User.Common.Enumerations.ImageFormat;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    [RegisterSingleton<IMapMarkerImageProvider>]
    public class MapMarkerImageProvider : ImageCacheProviderBase, IMapMarkerImageProvider, IImageCacheProviderBase
    {
        private readonly IApiService _apiService;

        public MapMarkerImageProvider(
            IThreadManager threadManager,
            IImageDiskCacheProvider imageDiskCache,
            IApiService apiService)
            : base(threadManager, imageDiskCache)
        {
            _apiService = apiService;
        }

        /// <summary>
        /// Passes the API's image and format through unchanged; a null image makes the base class
        /// skip caching and, in LoadImage, call onFail.
        /// </summary>
        protected override async Task<Tuple<Bitmap, ImageFormat>> DownloadImageFromServerAsync(
            DorriBex.Common.Mobile.Application.UserLib.Guids.ImageGuid key)
        {
            var response = await _apiService.FetchMapMarkerImageAsync(key);
            return new Tuple<Bitmap, ImageFormat>(response.Image, response.ImageFormat);
        }
    }
}
