/*
 * A location provider that also exposes its Google Play Services LocationRequest.
 */
using Android.Gms.Location;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface INativeLocationProvider : ILocationProvider
    {
        LocationRequest LocationRequest { get; }
    }
}
