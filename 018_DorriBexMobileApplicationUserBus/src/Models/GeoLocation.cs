/*
 * Immutable longitude/latitude value that compares equal by its coordinates; the object and typed
 * Equals methods and the == and != operators share one coordinate comparison.
 */
using System;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Models
{
    /// <summary>
    /// geo location struct
    /// </summary>
    [Serializable]
    public struct GeoLocation : IEquatable<GeoLocation>, IGeoLocation
    {
        /// <summary>
        /// longitude
        /// </summary>
        public double Longitude { get; }

        /// <summary>
        /// latitude
        /// </summary>
        public double Latitude { get; }

        /// <summary>
        /// Arguments come longitude first, then latitude.
        /// </summary>
        public GeoLocation(double longitude, double latitude) 
        {
            Longitude = longitude;
            Latitude = latitude;
        }
        
        public override bool Equals(object obj)
        {
            // Another GeoLocation is compared coordinate by coordinate; anything else, including
            // null, goes to the base value-type comparison, which yields false.
            return obj is GeoLocation otherLocation
                ? Math.Abs(otherLocation.Latitude - Latitude) < double.Epsilon &&
                  Math.Abs(otherLocation.Longitude - Longitude) < double.Epsilon
                : base.Equals(obj);
        }

        public bool Equals(GeoLocation other)
        {
            // double.Epsilon is the smallest positive double, so a difference below it can only be
            // zero, and this is exact matching.
            return Math.Abs(other.Latitude - Latitude) < double.Epsilon &&
                   Math.Abs(other.Longitude - Longitude) < double.Epsilon;
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            // Mixes the longitude hash into a fixed seed, then folds in the latitude hash.
            int hash = unchecked((157179 * -1521134295) + Longitude.GetHashCode());
            return hash * -1521134295 + Latitude.GetHashCode();
        }
        
        public static bool operator ==(GeoLocation location1, GeoLocation location2)
        {
            return location1.Equals(location2);
        }

        public static bool operator !=(GeoLocation location1, GeoLocation location2)
        {
            return !(location1 == location2);
        }
    }
}
