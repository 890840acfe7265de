/*
 * Supplies site images keyed by ImageGuid. The thread manager and disk cache are handed to
 * ImageCacheProviderBase, and this class contributes only the override that downloads an image
 * from the server. Each download makes one API call and returns the bitmap together with its image
 * format.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using ImageFormat = DorriBex.Mobile.Application.User.Common.Enumerations.ImageFormat;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    [RegisterSingleton<ISiteImageProvider>]
    public class SiteImageProvider : ImageCacheProviderBase, ISiteImageProvider, IImageCacheProviderBase
    {
        private readonly IApiService _apiService;

        public SiteImageProvider(
            IThreadManager threadManager,
            IImageDiskCacheProvider imageDiskCache,
            IApiService apiService) : base(threadManager, imageDiskCache)
        {
            _apiService = apiService;
        }

        protected override async Task<Tuple<Bitmap, ImageFormat>> DownloadImageFromServerAsync(ImageGuid key)
        {
            // Makes one API round trip per call. The response's image and format are copied into
            // the tuple shape the base override expects.
            var response = await _apiService.FetchSiteImageAsync(key);

            return new Tuple<Bitmap, ImageFormat>(response.Image, response.ImageFormat);
        }
    }
}
