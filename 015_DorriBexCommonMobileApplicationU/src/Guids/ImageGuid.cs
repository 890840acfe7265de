/*
 * Typed identifier for images, storing one Guid and exposing it only through ToGuid, the text
 * methods and ToShortId. Constructors, parse methods and Bind are the only writers of _guid.
 * Equality and hashing use that field alone, and a default instance equals Empty because both wrap
 * Guid.Empty.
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
    /// Both converters are generic over ImageGuid, so type-converter and JSON handling live in
    /// CommonLib rather than here.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<ImageGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<ImageGuid>))]
    public struct ImageGuid : IGuidTyped, IEquatable<ImageGuid>
    {
        public static ImageGuid NewGuid()
        {
            return new ImageGuid(Guid.NewGuid());
        }

        public ImageGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// Throws FormatException on bad text and ArgumentNullException on null through Guid.Parse.
        /// </summary>
        public ImageGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Allows string assignment; invalid text throws instead of producing Empty.
        /// </summary>
        public static implicit operator ImageGuid(string guidString)
        {
            return new ImageGuid(guidString);
        }

        public static bool operator ==(ImageGuid value1, ImageGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(ImageGuid value1, ImageGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Reverses a short id through the CommonLib string extension paired with ToShortId.
        /// </summary>
        public static ImageGuid FromShortId(string shortId)
        {
            return new ImageGuid(shortId.FromShortId());
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        public static bool IsEmpty(ImageGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(ImageGuid other)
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

            // A plain boxed Guid with the same value is treated as equal.
            if (obj is Guid guid)
            {
                return _guid == guid;
            }

            // Exact runtime type match required, so other Guid-backed identifiers are never equal
            // here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ImageGuid)obj);
        }

        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Writes the parsed value into this instance and returns true. Null or unparsable input
        /// leaves it unchanged and returns false.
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

        /// <summary>
        /// Takes a Guid format specifier such as "N", "D", "B", "P" or "X"; anything else throws
        /// FormatException.
        /// </summary>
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

        public static ImageGuid Parse(string input)
        {
            return new ImageGuid(Guid.Parse(input));
        }

        /// <summary>
        /// The input must match the single given format exactly, e.g. hyphenated text fails with
        /// "N".
        /// </summary>
        public static ImageGuid ParseExact(string input, string format)
        {
            return new ImageGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Failure returns false with result set to Empty, so callers rely on the return value.
        /// </summary>
        public static bool TryParse(string input, out ImageGuid result)
        {
            if (!Guid.TryParse(input, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new ImageGuid(guid);

            return true;
        }

        public static bool TryParseExact(string input, string format, out ImageGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new ImageGuid(guid);

            return true;
        }

        public static readonly ImageGuid Empty = new ImageGuid(Guid.Empty);

        /// <summary>
        /// Null and Empty both become null; anything else is returned unwrapped.
        /// </summary>
        public static ImageGuid? NullIfEmpty(ImageGuid? value)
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
        
        public static ImageGuid? NullIfEmpty(ImageGuid value)
        {
            if (value == Empty)
            {
                return null;
            }

            return value;
        }

        public ImageGuid? NullIfEmpty()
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
