using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

// ReSharper disable once CheckNamespace
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    /// <summary>
    /// An immutable object that has the value of the <see cref="System.Guid"/> object that is associated with particular
    /// <see cref="FormTypeEnum"/> object.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<FormTypeGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<FormTypeGuid>))]
    public struct FormTypeGuid : IGuidTyped
    {
        private System.Guid _guid;

        #region reflected guids
        /// <summary>
        /// Guids hands out a copy, so callers cannot change the shared list; Unknown is left out on
        /// purpose, matching ToList and ToDictionary.
        /// </summary>
        private static List<FormTypeGuid> _guids = new List<FormTypeGuid>();
        public static List<FormTypeGuid> Guids => new List<FormTypeGuid>(_guids);
        /// <summary>
        /// These GUID fields are declared before the public instances that read them through Map,
        /// because static fields are initialised in textual order and a later declaration would
        /// still be all zero when the instances are built.
        /// </summary>
        private static readonly System.Guid _guid_Unknown = new System.Guid("00000000-0000-0000-0000-000000000000");
        private static readonly System.Guid _guid_Booking = new System.Guid("B5FE19AA-D0F6-42E5-A005-105CC987E05F");
        private static readonly System.Guid _guid_Permit = new System.Guid("B335C7F9-03A9-4A5F-A3AE-BCDD1C462B55");
        public static readonly FormTypeGuid Unknown = new FormTypeGuid(FormTypeEnum.Unknown);
        public static readonly FormTypeGuid Booking = new FormTypeGuid(FormTypeEnum.Booking);
        public static readonly FormTypeGuid Permit = new FormTypeGuid(FormTypeEnum.Permit);

        // Populate list in declaration order
        static FormTypeGuid()
        {
            _guids.Add(Booking);
            _guids.Add(Permit);
        }
        #endregion // reflected guids

        #region constructors
        /// <summary>
        /// Initialise an immutable object that has the <see cref="FormTypeGuid"/> value of the
        /// specified <see cref="System.Guid"/> object.
        /// </summary>
        /// <param name="guid"></param>
        public FormTypeGuid(System.Guid guid)
        {
            // Any GUID is stored as it is, even one that matches no option; ToEnum then reports it
            // as Unknown, while equality still compares the raw GUID.
            _guid = guid;
        }

        /// <summary>
        /// Initialise an immutable object that has the <see cref="FormTypeGuid"/> value of the
        /// specified <see cref="FormTypeEnum"/> object.
        /// </summary>
        /// <param name="enumValue"></param>
        public FormTypeGuid(FormTypeEnum enumValue)
        {
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Initialise an immutable object that has the <see cref="FormTypeGuid"/> value of the
        /// specified <see cref="string"/> value.
        /// </summary>
        /// <param name="stringValue"></param>
        public FormTypeGuid(string stringValue)
        {
            // The string may be a GUID, a number or a name; anything unrecognised becomes the
            // Unknown GUID, and this constructor never throws on bad text.
            this._guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Convert a shortId back to a FormTypeGuid.
        /// </summary>
        /// <param name="shortId"></param>
        /// <returns></returns>
        public static FormTypeGuid FromShortId(string shortId)
        {
            // FromShortId is the reverse of ToShortId, so a round trip gives back the same GUID.
            return new FormTypeGuid(shortId.FromShortId());
        }
        #endregion // constructors

        #region implicit conversion operators
        /// <summary>
        /// An implicit conversion from any string cannot fail; a typo quietly yields Unknown.
        /// </summary>
        public static implicit operator FormTypeGuid(string guidString)
        {
            return new FormTypeGuid(guidString);
        }

        public static implicit operator FormTypeEnum?(FormTypeGuid? formTypeGuid)
        {
            if (!formTypeGuid.HasValue)
            {
                return null;
            }
            // An unrecognised GUID converts to FormTypeEnum.Unknown rather than throwing.
            return Map(formTypeGuid.Value._guid);
        }

        public static implicit operator FormTypeEnum(FormTypeGuid formTypeGuid)
        {
            return Map(formTypeGuid._guid);
        }
        #endregion // implicit conversion operators

        #region equality and comparison operators
        public static bool operator ==(FormTypeGuid value1, FormTypeGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(FormTypeGuid value1, FormTypeGuid value2)
        {
            return value1._guid != value2._guid;
        }

        // Could have declared 'Equals(object)' to be private, but then Intellisense (F12) doesn't work correctly with the standard LINQ-provider classes list
        public bool Equals(FormTypeGuid other)
        {
            // returns true iff underlying guid values are equal
            return _guid.Equals(other._guid);
        }

        // This Equals(object) method is provided so that the collections classes pick up both variant Equals() methods.
        public override bool Equals(object obj)
        {
            // Check for null or wrong type
            if (obj == null)
            {
                return false;
            }

            // A bare Guid compares equal when it holds the same value, so the comparison runs one
            // way only: Guid.Equals(FormTypeGuid) is still false.
            if (obj is System.Guid)
            {
                System.Guid test = (System.Guid)obj;
                return test == _guid;
            }

            // NB: Never remove this check. As I discovered, if the wrong type is passed in as obj, and you attempt to cast it to Guid,
            // it can still match some of the conditions, such as ==, !=, Equals(Guid), and GetHashCode()
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FormTypeGuid)obj);
        }
        #endregion // equality and comparison operators

        #region base class overrides
        /// <summary>
        /// The hash comes from the GUID alone, matching Equals, so instances work as dictionary
        /// keys.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Bind changes this instance in place, and only when the text is a valid GUID; on failure
        /// the old value stays.
        /// </summary>
        public bool Bind(string value)
        {
            if (System.Guid.TryParse(value, out var guid))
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
        #endregion // base class overrides

        #region IGuidTyped
        public System.Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// The number comes from the mapped enum, so any unrecognised GUID reports Unknown's
        /// number.
        /// </summary>
        public long? ToLong()
        {
            return (long)ToEnum();
        }

        public int ToInt()
        {
            return (int)(long)ToEnum();
        }
        #endregion IGuidTyped

        public FormTypeEnum ToEnum()
        {
            return Map(_guid);
        }

        /// <summary>
        /// ParseExact throws on malformed input, unlike Parse, which falls back to Unknown.
        /// </summary>
        public static FormTypeGuid ParseExact(string input, string format)
        {
            return new FormTypeGuid(System.Guid.ParseExact(input, format));
        }

        public static bool TryParse(string input, out FormTypeGuid result)
        {
            if (System.Guid.TryParse(input, out var guid))
            {
                result = new FormTypeGuid(guid);
                return true;
            }
            else
            {
                // A failed parse still sets the result to Unknown, so callers that ignore the
                // return value get a defined value.
                result = FormTypeGuid.Unknown;
                return false;
            }
        }

        public static bool TryParseExact(string input, string format, out FormTypeGuid result)
        {
            if (System.Guid.TryParseExact(input, format, out var guid))
            {
                result = new FormTypeGuid(guid);
                return true;
            }
            else
            {
                result = Unknown;
                return false;
            }
        }

        public static FormTypeGuid ToGuid(long value)
        {
            // Numbers outside the enum are cast without checking, and ToGuid then turns them into
            // Unknown.
            return ((FormTypeEnum)value).ToGuid();
        }

        public static FormTypeGuid ToGuid(int value)
        {
            return ((FormTypeEnum)(long)value).ToGuid();
        }

        /// <summary>
        /// Create a very short ID that is based on a <see cref="System.Guid"/>.
        /// </summary>
        /// <returns></returns>
        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        public static FormTypeGuid? ToGuid(long? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return ((FormTypeEnum)value.Value).ToGuid();
        }

        public static FormTypeGuid? ToGuid(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return ((FormTypeEnum)(long)value.Value).ToGuid();
        }

        /// <summary>
        /// No range check is made, so the result may be a value the enum does not name.
        /// </summary>
        public static FormTypeEnum ToEnum(long value)
        {
            return (FormTypeEnum)value;
        }

        public static FormTypeEnum ToEnum(int value)
        {
            return (FormTypeEnum)(long)value;
        }

        public static FormTypeEnum? ToEnum(long? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (FormTypeEnum)value.Value;
        }

        public static FormTypeEnum? ToEnum(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (FormTypeEnum)(long)value.Value;
        }

        /// <summary>
        /// GUID form is tried first, then a whole number, then a case-insensitive name. For example
        /// "2", "permit" and Permit's GUID text all resolve to the same option if Permit's number
        /// is 2; any miss gives Unknown.
        /// </summary>
        public static FormTypeGuid Parse(string value)
        {
            // See if it is a match for the valid values of all the different formats
            if (System.Guid.TryParse(value, out var guid))
            {
                if (guid == Unknown.ToGuid())
                {
                    return Unknown;
                }
                else if (guid == Booking.ToGuid())
                {
                    return Booking;
                }
                else if (guid == Permit.ToGuid())
                {
                    return Permit;
                }
                else
                {
                    return Unknown;
                }
            }
            else if (long.TryParse(value, out var integer))
            {
                if (integer == (long)Unknown.ToEnum())
                {
                    return Unknown;
                }
                else if (integer == (long)Booking.ToEnum())
                {
                    return Booking;
                }
                else if (integer == (long)Permit.ToEnum())
                {
                    return Permit;
                }
                else
                {
                    return Unknown;
                }
            }
            else
            {
                if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return Unknown;
                }
                else if (string.Compare(value, "Booking", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return Booking;
                }
                else if (string.Compare(value, "Permit", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return Permit;
                }
                else
                {
                    return Unknown;
                }
            }
        }

        // Mapping as a method and not a property, as the static constructor would not be called.
        private static FormTypeEnum Map(System.Guid guidValue)
        {
            if (guidValue == _guid_Unknown)
            {
                return FormTypeEnum.Unknown;
            }
            else if (guidValue == _guid_Booking)
            {
                return FormTypeEnum.Booking;
            }
            else if (guidValue == _guid_Permit)
            {
                return FormTypeEnum.Permit;
            }
            else
            {
                return FormTypeEnum.Unknown;
            }
        }

        // Mapping as a method and not a property, as the static constructor would not be called.
        private static System.Guid Map(FormTypeEnum formTypeEnum)
        {
            if (formTypeEnum == FormTypeEnum.Unknown)
            {
                return _guid_Unknown;
            }
            else if (formTypeEnum == FormTypeEnum.Booking)
            {
                return _guid_Booking;
            }
            else if (formTypeEnum == FormTypeEnum.Permit)
            {
                return _guid_Permit;
            }
            else
            {
                return _guid_Unknown;
            }
        }

        /// <summary>
        /// Unknown is left out, so this list is meant for choices offered to the user.
        /// </summary>
        public static List<FormTypeEnum> ToList()
        {
            List<FormTypeEnum> list = new List<FormTypeEnum>
            {
                FormTypeEnum.Booking,
                FormTypeEnum.Permit
            };
            return list;
        }

        /// <summary>
        /// The keys are the same instances that Guids lists, in the same order, with localised text
        /// as values.
        /// </summary>
        public static Dictionary<FormTypeGuid, string> ToDictionary(IFormTypeLocaliser localisationRepository)
        {
            Dictionary<FormTypeGuid, string> dictionary = new Dictionary<FormTypeGuid, string>
            {
                { Booking, localisationRepository.Mobile_Enumeration_FormType_Booking },
                { Permit, localisationRepository.Mobile_Enumeration_FormType_Permit }
            };
            return dictionary;
        }

        /// <summary>
        /// Keys use the default GUID string format from ToString.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(IFormTypeLocaliser localisationRepository)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { Booking.ToString(), localisationRepository.Mobile_Enumeration_FormType_Booking },
                { Permit.ToString(), localisationRepository.Mobile_Enumeration_FormType_Permit }
            };
            return dictionary;
        }

        /// <summary>
        /// An unknown number gives an empty description, not the Unknown text.
        /// </summary>
        public static string GetDescription(long value, IFormTypeLocaliser localisationRepository)
        {
            return ((FormTypeEnum)value).GetDescription(localisationRepository);
        }

        public static string GetDescription(int value, IFormTypeLocaliser localisationRepository)
        {
            return ((FormTypeEnum)(long)value).GetDescription(localisationRepository);
        }
    }
}
