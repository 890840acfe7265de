/*
 * Gives form-field identifiers their own Guid-backed struct, so they cannot be mixed with plain
 * Guids or other typed ids without ToGuid or a constructor. All state lives in _guid. Equality,
 * hashing, text output and the empty checks all read that field, and parsing members write it. A
 * default instance wraps Guid.Empty and equals Empty.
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
    /// Conversion through TypeConverter and Newtonsoft.Json is handed to the generic converters
    /// named here, parameterised with FormFieldGuid.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<FormFieldGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<FormFieldGuid>))]
    public struct FormFieldGuid : IGuidTyped, IEquatable<FormFieldGuid>
    {
        public static FormFieldGuid NewGuid()
        {
            return new FormFieldGuid(Guid.NewGuid());
        }

        public FormFieldGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// Throws on null or malformed text, because Guid.Parse does; there is no fallback to
        /// Empty.
        /// </summary>
        public FormFieldGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Implicit, yet it can throw: assigning an invalid string raises the parse exception at
        /// that point.
        /// </summary>
        public static implicit operator FormFieldGuid(string guidString)
        {
            return new FormFieldGuid(guidString);
        }

        public static bool operator ==(FormFieldGuid value1, FormFieldGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(FormFieldGuid value1, FormFieldGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static FormFieldGuid FromShortId(string shortId)
        {
            return new FormFieldGuid(shortId.FromShortId());
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        /// <summary>
        /// Static twin of IsEmpty(), usable as a one-argument predicate.
        /// </summary>
        public static bool IsEmpty(FormFieldGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(FormFieldGuid other)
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

            // A boxed raw Guid holding the same value counts as equal.
            if (obj is Guid guid)
            {
                return _guid == guid;
            }

            // Other typed identifiers fail here even when they wrap an identical Guid.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FormFieldGuid)obj);
        }

        public override int GetHashCode()
        {
            // Matches Guid's hash, keeping hashing consistent with both branches of Equals.
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Mutates in place and reports success. A failed parse leaves the previous value, so the
        /// caller's variable keeps its old id. On a struct copy, only that copy changes.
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
            // Guid's default "D" text: 32 lowercase hex digits in hyphenated groups, 36
            // characters.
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

        public static FormFieldGuid Parse(string input)
        {
            return new FormFieldGuid(Guid.Parse(input));
        }

        public static FormFieldGuid ParseExact(string input, string format)
        {
            return new FormFieldGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// On failure result becomes Empty and false is returned, so check the return value rather
        /// than result.
        /// </summary>
        public static bool TryParse(string input, out FormFieldGuid result)
        {
            if (!Guid.TryParse(input, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new FormFieldGuid(guid);

            return true;
        }

        public static bool TryParseExact(string input, string format, out FormFieldGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new FormFieldGuid(guid);

            return true;
        }

        /// <summary>
        /// Shares its value with default(FormFieldGuid).
        /// </summary>
        public static readonly FormFieldGuid Empty = new FormFieldGuid(Guid.Empty);

        /// <summary>
        /// Null and Empty both map to null; other values pass through.
        /// </summary>
        public static FormFieldGuid? NullIfEmpty(FormFieldGuid? value)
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
        
        public static FormFieldGuid? NullIfEmpty(FormFieldGuid value)
        {
            if (value == Empty)
            {
                return null;
            }

            return value;
        }

        public FormFieldGuid? NullIfEmpty()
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
