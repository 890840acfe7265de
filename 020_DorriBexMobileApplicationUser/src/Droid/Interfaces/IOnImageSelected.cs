/*
 * Two result callbacks: a content Uri when an image is picked, or a Bitmap when one is captured.
 */
using Android.Graphics;
using Android.Net;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IOnImageSelected
    {
        void OnImageSelected(Android.Net.Uri imageUri);

        void OnImageCaptured(Bitmap image);
    }
}
