/*
 * Exposes the Android resource designer's members under this namespace through an empty subclass.
 */
namespace DorriBex.Mobile.CommonLib.Droid
{
    public class Resource: _Microsoft.Android.Resource.Designer.Resource
    {
    }
}
