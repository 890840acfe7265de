/*
 * Read-only contracts for a geofence, which is an Id with a centre point and a radius in meters,
 * and for that point's longitude and latitude.
 */
namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Interfaces
{
    public interface IGeofence
    {
        public string Id { get; }
        public IGeoLocation GeoLocation { get; }
        public double RadiusInMeters { get; }
    }

    public interface IGeoLocation
    {
        public double Longitude { get; }
        public double Latitude { get; }
    }
}
