/*
 * Receives the Google Pay activity result code and its data intent.
 */
using Android.App;
using Android.Content;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IOnGooglePayResult
    {
        void OnPayResult(Result resultCode, Intent data);
    }
}
