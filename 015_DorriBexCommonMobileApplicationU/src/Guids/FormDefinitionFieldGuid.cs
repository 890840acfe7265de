/*
 * Wraps a System.Guid in its own struct so these identifiers stay apart from plain Guids and from
 * other typed identifiers. Every way of building a value (new, parsed, short id, implicit string)
 * ends in the private _guid field. Every comparison, hash, format and emptiness check reads only
 * that field. A default instance holds Guid.Empty and so equals Empty.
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
    /// The attributes send TypeConverter and Newtonsoft.Json conversion to generic converters
    /// closed over this type, so the struct has no serialization code of its own.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<FormDefinitionFieldGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<FormDefinitionFieldGuid>))]
    public struct FormDefinitionFieldGuid : IGuidTyped, IEquatable<FormDefinitionFieldGuid>
    {
        public static FormDefinitionFieldGuid NewGuid()
        {
            return new FormDefinitionFieldGuid(Guid.NewGuid());
        }

        public FormDefinitionFieldGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// Guid.Parse throws FormatException on malformed text and ArgumentNullException on null,
        /// so this constructor either sets a full value or throws.
        /// </summary>
        public FormDefinitionFieldGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Lets a string be assigned directly. Because it calls the parsing constructor, an
        /// unparsable string throws at the assignment instead of yielding Empty.
        /// </summary>
        public static implicit operator FormDefinitionFieldGuid(string guidString)
        {
            return new FormDefinitionFieldGuid(guidString);
        }

        public static bool operator ==(FormDefinitionFieldGuid value1, FormDefinitionFieldGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(FormDefinitionFieldGuid value1, FormDefinitionFieldGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Pairs with ToShortId. Both delegate to CommonLib extension methods, so the short text
        /// format is defined there.
        /// </summary>
        public static FormDefinitionFieldGuid FromShortId(string shortId)
        {
            return new FormDefinitionFieldGuid(shortId.FromShortId());
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        public static bool IsEmpty(FormDefinitionFieldGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(FormDefinitionFieldGuid other)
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

            // A boxed plain Guid is compared by value, so a typed id equals the raw Guid it wraps.
            if (obj is Guid guid)
            {
                return _guid == guid;
            }

            // Exact type check: a different typed identifier wrapping the same Guid is unequal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FormDefinitionFieldGuid)obj);
        }

        /// <summary>
        /// Uses the Guid's hash, so values that are equal under Equals hash alike, including the
        /// raw Guid case.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Changes this struct in place. On success it replaces the wrapped value and returns true;
        /// on null or unparsable text it keeps the current value and returns false. Called on a
        /// copy, such as a property result, only the copy changes.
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

        public static FormDefinitionFieldGuid Parse(string input)
        {
            return new FormDefinitionFieldGuid(Guid.Parse(input));
        }

        public static FormDefinitionFieldGuid ParseExact(string input, string format)
        {
            return new FormDefinitionFieldGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Bad input does not throw: result is set to Empty and false is returned, so callers
        /// should branch on the return value.
        /// </summary>
        public static bool TryParse(string input, out FormDefinitionFieldGuid result)
        {
            if (!Guid.TryParse(input, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new FormDefinitionFieldGuid(guid);

            return true;
        }

        public static bool TryParseExact(string input, string format, out FormDefinitionFieldGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var guid))
            {
                result = Empty;
                return false;
            }

            result = new FormDefinitionFieldGuid(guid);

            return true;
        }

        /// <summary>
        /// Same value as default(FormDefinitionFieldGuid), so a default instance compares equal to
        /// it.
        /// </summary>
        public static readonly FormDefinitionFieldGuid Empty = new FormDefinitionFieldGuid(Guid.Empty);

        /// <summary>
        /// A missing value and an Empty value both become null; any other value is returned
        /// unchanged.
        /// </summary>
        public static FormDefinitionFieldGuid? NullIfEmpty(FormDefinitionFieldGuid? value)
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
        
        public static FormDefinitionFieldGuid? NullIfEmpty(FormDefinitionFieldGuid value)
        {
            if (value == Empty)
            {
                return null;
            }

            return value;
        }

        public FormDefinitionFieldGuid? NullIfEmpty()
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
