/*
 * Starts picking an image from the device or capturing one with the camera.
 */
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IImageSelectProvider : IContextualService
    {
        void SelectImage();

        void CaptureImage();
    }
}
