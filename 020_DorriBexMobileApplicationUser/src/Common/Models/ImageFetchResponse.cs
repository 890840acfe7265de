/*
 * Holds the result of an image fetch: an Android bitmap, which may be null, and its image format.
 */
using Android.Graphics;
using DorriBex.Mobile.Application.User.Common.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Models {
    public class ImageFetchResponse {
        public Bitmap? Image {
            get;
            set;
        }

        public ImageFormat ImageFormat {
            get;
            set;
        }
    }
}
