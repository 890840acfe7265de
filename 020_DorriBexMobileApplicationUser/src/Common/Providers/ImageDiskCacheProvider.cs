/*
 * Specializes the byte cache for bitmaps in an Images folder under the app cache. Saving
 * compresses a bitmap to bytes, and retrieving decodes the stored bytes back into a bitmap. Blank
 * names and decode failures give false or null results rather than exceptions.
 */
using System;
using System.IO;

using Android.Content;
using Android.Graphics;

using Microsoft.Extensions.Logging;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

using ImageFormat = DorriBex.Mobile.Application.User.Common.Enumerations.ImageFormat;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    [RegisterSingleton<IImageDiskCacheProvider>]
    public class ImageDiskCacheProvider : DiskCacheProviderBase, IImageDiskCacheProvider
    {
        public ImageDiskCacheProvider(
            Context appContext,
            IGeneralLogger generalLogger)
            : base(appContext, generalLogger, "Images")
        {
        }

        /// <summary>
        /// Returns false for a blank name without touching the disk; otherwise compresses the image
        /// and writes it through the base byte-array Save, which holds the shared lock.
        /// </summary>
        public bool Save(string filename, Bitmap image, ImageFormat imageFormat)
        {
            if (string.IsNullOrWhiteSpace(filename))
                return false;

            byte[] imageData = GetImageData(image, imageFormat);

            if (imageData == null)
                return false;

            return Save(filename, imageData);
        }

        /// <summary>
        /// Explicit interface implementation: callers going through IImageDiskCacheProvider get a
        /// Bitmap, while calls on the class itself reach the base byte-array Retrieve, as the call
        /// inside does.
        /// </summary>
        Bitmap Interfaces.IImageDiskCacheProvider.Retrieve(string filename)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(filename))
                    return null;

                byte[] data = Retrieve(filename);

                if (data == null)
                    return null;

                // BitmapFactory returns null for bytes it cannot decode, and callers treat that
                // like a cache miss.
                return BitmapFactory.DecodeByteArray(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                _generalLogger.LogInformation(
                    "Filed to retrieve from mem cache. {ImgName} {Exception}",
                    filename,
                    ex.Message);
                return null;
            }
        }

        private byte[] GetImageData(Bitmap image, ImageFormat imageFormat)
        {
            using (var memoryStream = new MemoryStream())
            {
                // Quality 100 is the highest setting; PNG compression is lossless and ignores it.
                image.Compress(ToBitmapCompressionFormat(imageFormat), 100, memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Only Jpeg maps to JPEG; every other format value is stored as PNG.
        /// </summary>
        private static Bitmap.CompressFormat ToBitmapCompressionFormat(ImageFormat imageFormat)
        {
            if (imageFormat == ImageFormat.Jpeg)
                return Bitmap.CompressFormat.Jpeg;

            return Bitmap.CompressFormat.Png;
        }
    }
}
