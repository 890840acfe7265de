using System;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.TypeConverters;
using DorriBex.CommonLib.Serialization;

namespace DorriBex.Common.Mobile.Application.UserLib.Guids
{
    /// <summary>
    /// Both converters are bound to this type at the attribute level. Component-model conversion
    /// and Json.NET serialisation go through them without per-property attributes.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<FormDefinitionGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<FormDefinitionGuid>))]
    public struct FormDefinitionGuid : IGuidTyped, IEquatable<FormDefinitionGuid>
    {
        /// <summary>
        /// default(FormDefinitionGuid) also wraps Guid.Empty, so it compares equal to this field
        /// and IsEmpty returns true for it.
        /// </summary>
        public static readonly FormDefinitionGuid Empty = new FormDefinitionGuid(Guid.Empty);
        /// <summary>
        /// This field is not readonly because Bind overwrites it. That makes the struct mutable
        /// through that one member.
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// The permit, booking and form definition conversions only rewrap the same Guid. A round
        /// trip such as permit to definition to permit keeps the value unchanged. Nothing checks
        /// which kind of form the Guid belongs to.
        /// </summary>
        public static implicit operator FormDefinitionGuid(PermitFormGuid guid)
        {
            return new FormDefinitionGuid(guid.ToGuid());
        }

        public static implicit operator FormDefinitionGuid(BookingFormGuid guid)
        {
            return new FormDefinitionGuid(guid.ToGuid());
        }

        public static implicit operator PermitFormGuid(FormDefinitionGuid guid)
        {
            return new PermitFormGuid(guid.ToGuid());
        }

        public static implicit operator BookingFormGuid(FormDefinitionGuid guid)
        {
            return new BookingFormGuid(guid.ToGuid());
        }

        public static FormDefinitionGuid NewGuid()
        {
            return new FormDefinitionGuid(Guid.NewGuid());
        }

        public FormDefinitionGuid(Guid guid)
        {
            _guid = guid;
        }

        public FormDefinitionGuid(string guidString)
        {
            // Guid.Parse throws ArgumentNullException on null and FormatException on text it
            // cannot read. The implicit string conversion below goes through here, so an
            // assignment from a string can throw.
            _guid = Guid.Parse(guidString);
        }

        public static implicit operator FormDefinitionGuid(string guidString)
        {
            return new FormDefinitionGuid(guidString);
        }

        public static bool operator ==(FormDefinitionGuid value1, FormDefinitionGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(FormDefinitionGuid value1, FormDefinitionGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static FormDefinitionGuid FromShortId(string shortId)
        {
            return new FormDefinitionGuid(GuidExtensions.FromShortId(shortId));
        }

        public bool IsEmpty()
        {
            return _guid == Guid.Empty;
        }

        public static bool IsEmpty(FormDefinitionGuid guid)
        {
            return guid._guid == Guid.Empty;
        }

        public bool Equals(FormDefinitionGuid other)
        {
            return _guid.Equals(other._guid);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            // ReSharper disable once RedundantCast
            // ReSharper disable once PossibleUnintendedReferenceComparison
            if ((object)this == obj) return true;
            // A boxed raw Guid with the same value counts as equal here. Guid.Equals given a
            // FormDefinitionGuid still returns false, so the comparison depends on which side it
            // is called from.
            if (obj is Guid)
            {
                var guid = (Guid)obj;
                return _guid == guid;
            }
            // An exact type match is required, so a boxed PermitFormGuid or BookingFormGuid with
            // the same value is not equal. Convert it first.
            if (obj.GetType() != GetType()) return false;
            return Equals((FormDefinitionGuid)obj);
        }

        /// <summary>
        /// The hash is the wrapped Guid's hash. It matches the hash of a raw Guid that Equals
        /// accepts, which keeps the two consistent in hashed collections.
        /// </summary>
        public override int GetHashCode() { return _guid.GetHashCode(); }
        #region IGuidTyped Members

        /// <summary>
        /// On failure the current value is kept and false is returned. On success the value is
        /// replaced in place.
        /// </summary>
        public bool Bind(string value)
        {
            Guid k;
            if (Guid.TryParse(value, out k))
            {
                _guid = k;
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Converts the guid to a string in the pre-defined form "nnnnnnnn-nnnn-nnnn-nnnn-nnnnnnnnnnnn"
        ///
        /// Use ToShortId to produce a URL and human friendly unique ID
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _guid.ToString();
        }

        public string ToString(string format)
        {
            return _guid.ToString(format);
        }

        /// <summary>
        /// Converts the FormDefinitionGuid to its equivalent Guid representation.
        /// </summary>
        /// <returns>A System.Guid initialized by the value of the object.</returns>
        public Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// Converts the FormDefinitionGuid to its equivalent short url safe id.
        /// </summary>
        /// <returns>A short url safe string representing the value of the object.</returns>
        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        /// <summary>
        /// Converts this FormDefinitionGuid to a nullable FormDefinitionGuid, where an empty FormDefinitionGuid is null.
        /// </summary>
        /// <returns></returns>
        public FormDefinitionGuid? NullIfEmpty()
        {
            // Both this method and the static overloads map Empty to null. The instance form and
            // the static forms give the same result.
            if (_guid == Guid.Empty)
                return null;
            return this;
        }

        /// <summary>
        /// Converts a nullable FormDefinitionGuid to a nullable FormDefinitionGuid where an empty FormDefinitionGuid (<see cref="FormDefinitionGuid.Empty"/>) is null.
        /// </summary>
        /// <returns></returns>
        public static FormDefinitionGuid? NullIfEmpty(FormDefinitionGuid? value)
        {
            if (!value.HasValue)
                return null;
            // The static object.Equals boxes both values and calls the Equals override above, so
            // this is a value comparison.
            if (Equals(value.Value, Empty))
                return null;
            return value;
        }

        /// <summary>
        /// Converts a FormDefinitionGuid to a nullable FormDefinitionGuid where an empty FormDefinitionGuid (<see cref="FormDefinitionGuid.Empty"/>) is null.
        /// </summary>
        /// <returns></returns>
        public static FormDefinitionGuid? NullIfEmpty(FormDefinitionGuid value)
        {
            if (Equals(value, Empty))
                return null;
            return value;
        }

        /// <summary>
        /// Converts the string representation of a guidtype id to its FormDefinitionGuid equivalent.
        /// </summary>
        /// <param name="input">A string that contains a guidtype id to convert.</param>
        /// <returns>A structure that contains the value that was parsed.</returns>
        /// <exception cref="T:System.ArgumentNullException">The input parameter is null. </exception>
        /// <exception cref="T:System.FormatException">input is not in a recognized format. </exception>
        public static FormDefinitionGuid Parse(string input)
        {
            return new FormDefinitionGuid(Guid.Parse(input));
        }

        /// <summary>
        /// Converts the specified string representation of a guid id to its FormDefinitionGuid equivalent. The format of the input string must match a specified format exactly.
        /// </summary>
        /// <returns>
        /// A structure that contains the value that was parsed.
        /// </returns>
        /// <param name="input">A string that contains a guid id to convert.</param><param name="format">The required format of input.</param><exception cref="T:System.ArgumentNullException">The <paramref name="input"/> parameter is null.</exception><exception cref="T:System.FormatException">input is not in a recognized format. </exception>
        public static FormDefinitionGuid ParseExact(string input, string format)
        {
            return new FormDefinitionGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Attempts to convert the string representation of a guid to its FormDefinitionGuid equivalent and does not throw an exception if the conversion fails.
        /// </summary>
        /// <returns>
        /// true if the parse operation was successful; otherwise, false.
        /// </returns>
        /// <param name="input">A string that contains a guid to convert.</param><param name="result">When this method returns, contains a structure that is equivalent to the guid contained in input, if the conversion succeeded, or System.Guid.Empty if the conversion failed. The conversion fails if the input parameter is null or is not in a recognized format. This parameter is passed uninitialized.</param>
        public static bool TryParse(string input, out FormDefinitionGuid result)
        {
            Guid g;
            if (!Guid.TryParse(input, out g))
            {
                // On failure result is always Empty, never a partly parsed value. A caller that
                // ignores the return value therefore sees Empty.
                result = Empty;
                return false;
            }
            result = new FormDefinitionGuid(g);
            return true;
        }

        /// <summary>
        /// Converts the specified string representation of a guid id to its FormDefinitionGuid equivalent. The format of the input string must match a specified format exactly.
        /// </summary>
        /// <returns>
        /// true if the parse operation was successful; otherwise, false.
        /// </returns>
        /// <param name="input">A string that contains a guid id to convert.</param><param name="format">The required format of input.</param><param name="result">When this method returns, contains a structure that is equivalent to the guid id contained in input, if the conversion succeeded, or System.Guid.Empty if the conversion failed. The conversion fails if the input parameter is null or is not in a recognized format. This parameter is passed uninitialized.</param>
        public static bool TryParseExact(string input, string format, out FormDefinitionGuid result)
        {
            Guid g;
            // ParseExact and TryParseExact accept only the single format given. For example, "N"
            // takes 32 hex digits with no hyphens.
            if (!Guid.TryParseExact(input, format, out g))
            {
                result = Empty;
                return false;
            }
            result = new FormDefinitionGuid(g);
            return true;
        }
    }
}
