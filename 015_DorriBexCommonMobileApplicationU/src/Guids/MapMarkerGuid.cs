/*
 * Wraps a map marker's Guid so it is typed apart from other identifiers while keeping Guid value
 * semantics. The one private field is set by the constructors, the parse methods and Bind. Every
 * comparison, hash and format call reads it. A default MapMarkerGuid wraps Guid.Empty, matching
 * the static Empty field.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Guids
{
    /// <summary>
    /// TypeConverter and Newtonsoft.Json work is delegated to generic converters for MapMarkerGuid.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<MapMarkerGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<MapMarkerGuid>))]
    public struct MapMarkerGuid : IGuidTyped, IEquatable<MapMarkerGuid>
    {
        public static MapMarkerGuid NewGuid()
        {
            return new MapMarkerGuid(Guid.NewGuid());
        }

        public MapMarkerGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// Malformed or null text throws from Guid.Parse; no partial or empty value is produced.
        /// </summary>
        public MapMarkerGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// String assignment goes through the parsing constructor, so bad text throws at the
        /// assignment.
        /// </summary>
        public static implicit operator MapMarkerGuid(string guidString)
        {
            return new MapMarkerGuid(guidString);
        }

        public static bool operator ==(MapMarkerGuid value1, MapMarkerGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(MapMarkerGuid value1, MapMarkerGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static MapMarkerGuid FromShortId(string shortId)
        {
            // Uses the CommonLib string extension matching ToShortId to decode the short form.
            return new MapMarkerGuid(shortId.FromShortId());
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        public static bool IsEmpty(MapMarkerGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(MapMarkerGuid other)
        {
            return _guid.Equals(other._guid);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Compares against a boxed raw Guid by value, so a marker id equals the Guid it wraps.
            if (obj is Guid guid)
            {
                return _guid == guid;
            }

            // A different identifier type with the same Guid is rejected by this type check.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((MapMarkerGuid)obj);
        }

        public override int GetHashCode()
        {
            // Guid's hash keeps hashing consistent with Equals, including equality with a raw
            // Guid.
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Overwrites this value only when parsing succeeds and returns true. Otherwise the old
        /// value stays and false is returned. Calling it on a copy changes only the copy.
        /// </summary>
        public bool Bind(string value)
        {
            if (Guid.TryParse(value, out var guid))
            {
                _guid = guid;
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            return _guid.ToString();
        }

        public string ToString(string format)
        {
            return _guid.ToString(format);
        }

        public Guid ToGuid()
        {
            return _guid;
        }

        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        /// <summary>
        /// Same behaviour as the string constructor: throws on null or malformed input.
        /// </summary>
        public static MapMarkerGuid Parse(string input)
        {
            return new MapMarkerGuid(Guid.Parse(input));
        }

        public static MapMarkerGuid ParseExact(string input, string format)
        {
            return new MapMarkerGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Does not throw on bad text; sets result to Empty and returns false.
        /// </summary>
        public static bool TryParse(string input, out MapMarkerGuid result)
        {
            if (!Guid.TryParse(input, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new MapMarkerGuid(guid);

            return true;
        }

        public static bool TryParseExact(string input, string format, out MapMarkerGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new MapMarkerGuid(guid);

            return true;
        }

        /// <summary>
        /// Equal to default(MapMarkerGuid).
        /// </summary>
        public static readonly MapMarkerGuid Empty = new MapMarkerGuid(Guid.Empty);

        /// <summary>
        /// Null and Empty collapse to null; other values are unwrapped and returned.
        /// </summary>
        public static MapMarkerGuid? NullIfEmpty(MapMarkerGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == Empty)
            {
                return null;
            }

            return value.Value;
        }
        
        public static MapMarkerGuid? NullIfEmpty(MapMarkerGuid value)
        {
            if (value == Empty)
            {
                return null;
            }

            return value;
        }

        public MapMarkerGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty)
            {
                return null;
            }

            return this;
        }

        private Guid _guid;
    }
}
