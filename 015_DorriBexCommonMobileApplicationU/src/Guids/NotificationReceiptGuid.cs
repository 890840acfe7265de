/*
 * Holds the identifier of a notification receipt as a Guid in a dedicated struct, so it is not
 * confused with plain Guids or other typed ids. Values come from NewGuid, constructors, the parse
 * methods, short ids or Bind, and all of them write the single _guid field. Equality, hashing,
 * formatting and the empty checks only read that field. A default instance wraps Guid.Empty and
 * therefore equals Empty.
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
    /// The attributes route type conversion and Newtonsoft.Json serialization through generic
    /// CommonLib converters closed over NotificationReceiptGuid.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<NotificationReceiptGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<NotificationReceiptGuid>))]
    public struct NotificationReceiptGuid : IGuidTyped, IEquatable<NotificationReceiptGuid>
    {
        public static NotificationReceiptGuid NewGuid()
        {
            return new NotificationReceiptGuid(Guid.NewGuid());
        }

        public NotificationReceiptGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// Guid.Parse throws FormatException on malformed text and ArgumentNullException on null.
        /// </summary>
        public NotificationReceiptGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// String assignment compiles implicitly but throws at run time on unparsable text.
        /// </summary>
        public static implicit operator NotificationReceiptGuid(string guidString)
        {
            return new NotificationReceiptGuid(guidString);
        }

        public static bool operator ==(NotificationReceiptGuid value1, NotificationReceiptGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(NotificationReceiptGuid value1, NotificationReceiptGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Decodes the short form produced by ToShortId, using the matching CommonLib string
        /// extension.
        /// </summary>
        public static NotificationReceiptGuid FromShortId(string shortId)
        {
            return new NotificationReceiptGuid(shortId.FromShortId());
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        /// <summary>
        /// Static form of IsEmpty(), usable as a one-argument predicate.
        /// </summary>
        public static bool IsEmpty(NotificationReceiptGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(NotificationReceiptGuid other)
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

            // A boxed plain Guid holding the same value is equal to this id.
            if (obj is Guid guid)
            {
                return _guid == guid;
            }

            // Exact type check: other typed identifiers wrapping the same Guid are unequal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((NotificationReceiptGuid)obj);
        }

        public override int GetHashCode()
        {
            // Hashes like the wrapped Guid, consistent with both equality branches.
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Mutates in place. Success replaces the value and returns true; null or unparsable text
        /// keeps the current value and returns false. On a struct copy, only that copy changes.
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
            // Accepts the Guid format specifiers "N", "D", "B", "P" or "X"; other strings throw
            // FormatException.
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

        public static NotificationReceiptGuid Parse(string input)
        {
            return new NotificationReceiptGuid(Guid.Parse(input));
        }

        /// <summary>
        /// Input must match the given single format exactly, e.g. hyphenated text fails under "N".
        /// </summary>
        public static NotificationReceiptGuid ParseExact(string input, string format)
        {
            return new NotificationReceiptGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Failure returns false with result set to Empty, so callers branch on the return value.
        /// </summary>
        public static bool TryParse(string input, out NotificationReceiptGuid result)
        {
            if (!Guid.TryParse(input, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new NotificationReceiptGuid(guid);

            return true;
        }

        public static bool TryParseExact(string input, string format, out NotificationReceiptGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new NotificationReceiptGuid(guid);

            return true;
        }

        /// <summary>
        /// Same value as default(NotificationReceiptGuid).
        /// </summary>
        public static readonly NotificationReceiptGuid Empty = new NotificationReceiptGuid(Guid.Empty);

        /// <summary>
        /// A missing or Empty value becomes null; any other value is returned unwrapped.
        /// </summary>
        public static NotificationReceiptGuid? NullIfEmpty(NotificationReceiptGuid? value)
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
        
        public static NotificationReceiptGuid? NullIfEmpty(NotificationReceiptGuid value)
        {
            if (value == Empty)
            {
                return null;
            }

            return value;
        }

        public NotificationReceiptGuid? NullIfEmpty()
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
