/*
 * Wraps a permit form's Guid in its own struct, keeping it distinct from plain Guids and other
 * typed identifiers. The private _guid field is the only state. It is written by the constructors,
 * parsing and Bind, and read by equality, hashing, text output and the empty checks. A default
 * instance holds Guid.Empty, the same value as Empty.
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
    /// Both conversion attributes point to generic CommonLib converters parameterised with
    /// PermitFormGuid.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<PermitFormGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<PermitFormGuid>))]
    public struct PermitFormGuid : IGuidTyped, IEquatable<PermitFormGuid>
    {
        public static PermitFormGuid NewGuid()
        {
            return new PermitFormGuid(Guid.NewGuid());
        }

        public PermitFormGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// Throws on null or malformed text via Guid.Parse, never falling back to Empty.
        /// </summary>
        public PermitFormGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Implicit string assignment that throws on invalid text.
        /// </summary>
        public static implicit operator PermitFormGuid(string guidString)
        {
            return new PermitFormGuid(guidString);
        }

        public static bool operator ==(PermitFormGuid value1, PermitFormGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(PermitFormGuid value1, PermitFormGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static PermitFormGuid FromShortId(string shortId)
        {
            // Decodes a short id through the CommonLib string extension paired with ToShortId.
            return new PermitFormGuid(shortId.FromShortId());
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        public static bool IsEmpty(PermitFormGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(PermitFormGuid other)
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

            // A boxed raw Guid with the same value compares equal.
            if (obj is Guid guid)
            {
                return _guid == guid;
            }

            // Requires the exact type, so a different identifier struct with the same Guid is
            // unequal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((PermitFormGuid)obj);
        }

        public override int GetHashCode()
        {
            // Shares the Guid's hash, matching Equals, including the raw Guid case.
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Replaces the wrapped value and returns true only when parsing succeeds. On failure the
        /// old value is kept and false returned. Calling it on a copy leaves the original
        /// untouched.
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

        public static PermitFormGuid Parse(string input)
        {
            return new PermitFormGuid(Guid.Parse(input));
        }

        public static PermitFormGuid ParseExact(string input, string format)
        {
            return new PermitFormGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Bad input returns false and sets result to Empty rather than throwing.
        /// </summary>
        public static bool TryParse(string input, out PermitFormGuid result)
        {
            if (!Guid.TryParse(input, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new PermitFormGuid(guid);

            return true;
        }

        public static bool TryParseExact(string input, string format, out PermitFormGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new PermitFormGuid(guid);

            return true;
        }

        /// <summary>
        /// Equal to default(PermitFormGuid).
        /// </summary>
        public static readonly PermitFormGuid Empty = new PermitFormGuid(Guid.Empty);

        /// <summary>
        /// Null and Empty both map to null; other values are unwrapped.
        /// </summary>
        public static PermitFormGuid? NullIfEmpty(PermitFormGuid? value)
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
        
        public static PermitFormGuid? NullIfEmpty(PermitFormGuid value)
        {
            if (value == Empty)
            {
                return null;
            }

            return value;
        }

        public PermitFormGuid? NullIfEmpty()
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
