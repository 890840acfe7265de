/*
 * Wraps a single Guid as a value type that stands for one of three message-parameter kinds. It
 * converts between that guid, MessageParameterTypeEnum, integers, short ids and text, and lists
 * the kinds as lists and localised dictionaries. The two private Map methods are the link between
 * guids and enum members; the constructors, implicit operators, ToEnum, ToLong and ToInt all go
 * through them, and any input they do not recognise becomes StringType. Parse and the string
 * constructor accept guid text, an integer or a member name, whereas TryParse, TryParseExact,
 * ParseExact and the Guid constructor keep any well-formed guid unmapped. Equality and hashing use
 * only the stored guid.
 */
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
    /// <see cref="MessageParameterTypeEnum"/> object.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<MessageParameterTypeGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<MessageParameterTypeGuid>))]
    public struct MessageParameterTypeGuid : IGuidTyped
    {
        /// <summary>
        /// This is the only instance state: every conversion, comparison and hash reads it, and
        /// Bind is the one member that changes it after construction.
        /// </summary>
        private System.Guid _guid;

        #region reflected guids
        /// <summary>
        /// The static constructor fills this list once; it stays private, so callers see it only
        /// through the copies that Guids returns.
        /// </summary>
        private static List<MessageParameterTypeGuid> _guids = new List<MessageParameterTypeGuid>();
        /// <summary>
        /// Each read returns a new list, so adding to or clearing the result leaves the shared list
        /// unchanged; it holds DateTimeType and then CurrencyType.
        /// </summary>
        public static List<MessageParameterTypeGuid> Guids => new List<MessageParameterTypeGuid>(_guids);
        /// <summary>
        /// Map compares against these raw guids. They must stay declared above the public
        /// instances, because static field initialisers run in textual order and the instances call
        /// Map while they are being built.
        /// </summary>
        private static readonly System.Guid _guid_StringType = new System.Guid("00000000-0000-0000-0000-000000000000");
        private static readonly System.Guid _guid_DateTimeType = new System.Guid("B483EF9F-56AF-4C37-B4F0-440F7F03F8BA");
        private static readonly System.Guid _guid_CurrencyType = new System.Guid("8A8A5B1D-CC98-40C8-95A8-11D059715D0A");
        /// <summary>
        /// Each instance is built through the enum constructor, so it stores the guid that Map
        /// pairs with its member; TryParse and TryParseExact hand out StringType as their failure
        /// result.
        /// </summary>
        public static readonly MessageParameterTypeGuid StringType = new MessageParameterTypeGuid(MessageParameterTypeEnum.StringType);
        public static readonly MessageParameterTypeGuid DateTimeType = new MessageParameterTypeGuid(MessageParameterTypeEnum.DateTimeType);
        public static readonly MessageParameterTypeGuid CurrencyType = new MessageParameterTypeGuid(MessageParameterTypeEnum.CurrencyType);

        // Populate list in declaration order
        static MessageParameterTypeGuid()
        {
            // This runs after all static field initialisers, so the instances added here already
            // hold their guids; StringType is never added.
            _guids.Add(DateTimeType);
            _guids.Add(CurrencyType);
        }
        #endregion // reflected guids

        #region constructors
        /// <summary>
        /// Initialise an immutable object that has the <see cref="MessageParameterTypeGuid"/> value of the
        /// specified <see cref="System.Guid"/> object.
        /// </summary>
        /// <param name="guid"></param>
        public MessageParameterTypeGuid(System.Guid guid)
        {
            // The guid is stored unchanged, even if it is none of the three. Such a value reports
            // StringType from ToEnum, yet compares unequal to StringType.
            _guid = guid;
        }

        /// <summary>
        /// Initialise an immutable object that has the <see cref="MessageParameterTypeGuid"/> value of the
        /// specified <see cref="MessageParameterTypeEnum"/> object.
        /// </summary>
        /// <param name="enumValue"></param>
        public MessageParameterTypeGuid(MessageParameterTypeEnum enumValue)
        {
            // An enum value that names no member, such as a cast integer, gets StringType's guid
            // from Map.
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Initialise an immutable object that has the <see cref="MessageParameterTypeGuid"/> value of the
        /// specified <see cref="string"/> value.
        /// </summary>
        /// <param name="stringValue"></param>
        public MessageParameterTypeGuid(string stringValue)
        {
            // Construction goes through Parse, so "currencytype", CurrencyType's guid text or its
            // integer value all store CurrencyType's guid; anything unmatched, null included,
            // stores StringType's guid.
            this._guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Convert a shortId back to a MessageParameterTypeGuid.
        /// </summary>
        /// <param name="shortId"></param>
        /// <returns></returns>
        public static MessageParameterTypeGuid FromShortId(string shortId)
        {
            // The guid that the shared FromShortId extension returns is stored without mapping, as
            // in the Guid constructor.
            return new MessageParameterTypeGuid(shortId.FromShortId());
        }
        #endregion // constructors

        #region implicit conversion operators
        /// <summary>
        /// This lets a string be assigned where this type is expected, with the same Parse-based
        /// fallback as the string constructor.
        /// </summary>
        public static implicit operator MessageParameterTypeGuid(string guidString)
        {
            return new MessageParameterTypeGuid(guidString);
        }

        /// <summary>
        /// A null input stays null instead of becoming StringType.
        /// </summary>
        public static implicit operator MessageParameterTypeEnum?(MessageParameterTypeGuid? messageParameterTypeGuid)
        {
            if (!messageParameterTypeGuid.HasValue)
            {
                return null;
            }
            return Map(messageParameterTypeGuid.Value._guid);
        }

        /// <summary>
        /// The conversion goes through Map, so a stored guid that is none of the three converts to
        /// StringType rather than failing.
        /// </summary>
        public static implicit operator MessageParameterTypeEnum(MessageParameterTypeGuid messageParameterTypeGuid)
        {
            return Map(messageParameterTypeGuid._guid);
        }
        #endregion // implicit conversion operators

        #region equality and comparison operators
        /// <summary>
        /// Raw guids are compared, not enum members; two values that both map to StringType can
        /// still be unequal.
        /// </summary>
        public static bool operator ==(MessageParameterTypeGuid value1, MessageParameterTypeGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(MessageParameterTypeGuid value1, MessageParameterTypeGuid value2)
        {
            return value1._guid != value2._guid;
        }

        // Could have declared 'Equals(object)' to be private, but then Intellisense (F12) doesn't work correctly with the standard LINQ-provider classes list
        public bool Equals(MessageParameterTypeGuid other)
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

            // A boxed Guid equal to the stored one counts as equal, so Equals(object) accepts a
            // plain Guid even though == takes only this type.
            if (obj is System.Guid)
            {
                System.Guid test = (System.Guid)obj;
                return test == _guid;
            }

            // NB: Never remove this check. As I discovered, if the wrong type is passed in as obj, and you attempt to cast it to Guid,
            // it can still match some of the conditions, such as ==, !=, Equals(Guid), and GetHashCode()
            if (obj.GetType() != GetType())
            {
                // Any other type, including a boxed enum member, is unequal here.
                return false;
            }

            return Equals((MessageParameterTypeGuid)obj);
        }
        #endregion // equality and comparison operators

        #region base class overrides
        public override int GetHashCode()
        {
            // This hashes the same guid that Equals compares, so equal values share a hash and the
            // keys from ToDictionary look up correctly.
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Bind accepts any text that Guid.TryParse accepts and stores that guid without mapping.
        /// On failure it returns false and leaves the stored guid as it was. Because this is a
        /// struct, only the variable it is called on changes.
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
        /// <summary>
        /// This returns the stored guid itself, which can differ from the guid of its mapped enum
        /// member.
        /// </summary>
        public System.Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// The result always has a value: the mapped enum member cast to long.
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

        public MessageParameterTypeEnum ToEnum()
        {
            return Map(_guid);
        }

        /// <summary>
        /// Unlike TryParseExact, this lets Guid.ParseExact throw when the input does not match the
        /// format; a parsed guid is kept unmapped.
        /// </summary>
        public static MessageParameterTypeGuid ParseExact(string input, string format)
        {
            return new MessageParameterTypeGuid(System.Guid.ParseExact(input, format));
        }

        /// <summary>
        /// A successful result may hold any guid, not only one of the three; Parse is the method
        /// that maps text to a known member.
        /// </summary>
        public static bool TryParse(string input, out MessageParameterTypeGuid result)
        {
            if (System.Guid.TryParse(input, out var guid))
            {
                result = new MessageParameterTypeGuid(guid);
                return true;
            }
            else
            {
                // The result falls back to StringType, so only the false return tells the caller
                // that parsing failed.
                result = MessageParameterTypeGuid.StringType;
                return false;
            }
        }

        public static bool TryParseExact(string input, string format, out MessageParameterTypeGuid result)
        {
            if (System.Guid.TryParseExact(input, format, out var guid))
            {
                result = new MessageParameterTypeGuid(guid);
                return true;
            }
            else
            {
                result = StringType;
                return false;
            }
        }

        /// <summary>
        /// The cast does not check the range; an integer that names no member reaches the extension
        /// ToGuid and comes back as StringType.
        /// </summary>
        public static MessageParameterTypeGuid ToGuid(long value)
        {
            return ((MessageParameterTypeEnum)value).ToGuid();
        }

        public static MessageParameterTypeGuid ToGuid(int value)
        {
            return ((MessageParameterTypeEnum)(long)value).ToGuid();
        }

        /// <summary>
        /// Create a very short ID that is based on a <see cref="System.Guid"/>.
        /// </summary>
        /// <returns></returns>
        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        /// <summary>
        /// Null in gives null out, not StringType.
        /// </summary>
        public static MessageParameterTypeGuid? ToGuid(long? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return ((MessageParameterTypeEnum)value.Value).ToGuid();
        }

        public static MessageParameterTypeGuid? ToGuid(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return ((MessageParameterTypeEnum)(long)value.Value).ToGuid();
        }

        /// <summary>
        /// This is a plain cast with no range check, so unlike ToGuid the result may be a value
        /// that names no member.
        /// </summary>
        public static MessageParameterTypeEnum ToEnum(long value)
        {
            return (MessageParameterTypeEnum)value;
        }

        public static MessageParameterTypeEnum ToEnum(int value)
        {
            return (MessageParameterTypeEnum)(long)value;
        }

        public static MessageParameterTypeEnum? ToEnum(long? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (MessageParameterTypeEnum)value.Value;
        }

        public static MessageParameterTypeEnum? ToEnum(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (MessageParameterTypeEnum)(long)value.Value;
        }

        /// <summary>
        /// Three readings are tried in order: guid text, then an integer, then a member name with
        /// case ignored.
        /// </summary>
        public static MessageParameterTypeGuid Parse(string value)
        {
            // See if it is a match for the valid values of all the different formats
            if (System.Guid.TryParse(value, out var guid))
            {
                if (guid == StringType.ToGuid())
                {
                    return StringType;
                }
                else if (guid == DateTimeType.ToGuid())
                {
                    return DateTimeType;
                }
                else if (guid == CurrencyType.ToGuid())
                {
                    return CurrencyType;
                }
                else
                {
                    // A well-formed guid that is none of the three falls back to StringType here,
                    // whereas TryParse would keep it.
                    return StringType;
                }
            }
            else if (long.TryParse(value, out var integer))
            {
                // The integer is compared with each member's numeric value; digit text too large
                // for a long fails long.TryParse, matches no name below, and ends as StringType.
                if (integer == (long)StringType.ToEnum())
                {
                    return StringType;
                }
                else if (integer == (long)DateTimeType.ToEnum())
                {
                    return DateTimeType;
                }
                else if (integer == (long)CurrencyType.ToEnum())
                {
                    return CurrencyType;
                }
                else
                {
                    return StringType;
                }
            }
            else
            {
                // The ordinal ignore-case comparison means "datetimetype" matches DateTimeType; a
                // null value equals no name and ends as StringType.
                if (string.Compare(value, "StringType", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return StringType;
                }
                else if (string.Compare(value, "DateTimeType", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return DateTimeType;
                }
                else if (string.Compare(value, "CurrencyType", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return CurrencyType;
                }
                else
                {
                    return StringType;
                }
            }
        }

        // Mapping as a method and not a property, as the static constructor would not be called.
        private static MessageParameterTypeEnum Map(System.Guid guidValue)
        {
            // Any guid not listed maps to StringType, which is why ToEnum and the implicit
            // conversions never fail.
            if (guidValue == _guid_StringType)
            {
                return MessageParameterTypeEnum.StringType;
            }
            else if (guidValue == _guid_DateTimeType)
            {
                return MessageParameterTypeEnum.DateTimeType;
            }
            else if (guidValue == _guid_CurrencyType)
            {
                return MessageParameterTypeEnum.CurrencyType;
            }
            else
            {
                return MessageParameterTypeEnum.StringType;
            }
        }

        // Mapping as a method and not a property, as the static constructor would not be called.
        private static System.Guid Map(MessageParameterTypeEnum messageParameterTypeEnum)
        {
            // This must stay the exact reverse of the guid-to-enum Map for the three members, or a
            // value would not survive a round trip through the enum.
            if (messageParameterTypeEnum == MessageParameterTypeEnum.StringType)
            {
                return _guid_StringType;
            }
            else if (messageParameterTypeEnum == MessageParameterTypeEnum.DateTimeType)
            {
                return _guid_DateTimeType;
            }
            else if (messageParameterTypeEnum == MessageParameterTypeEnum.CurrencyType)
            {
                return _guid_CurrencyType;
            }
            else
            {
                return _guid_StringType;
            }
        }

        /// <summary>
        /// Only DateTimeType and CurrencyType are listed, matching Guids, and each call builds a
        /// new list.
        /// </summary>
        public static List<MessageParameterTypeEnum> ToList()
        {
            List<MessageParameterTypeEnum> list = new List<MessageParameterTypeEnum>
            {
                MessageParameterTypeEnum.DateTimeType,
                MessageParameterTypeEnum.CurrencyType
            };
            return list;
        }

        /// <summary>
        /// The keys are the struct instances, which are hashed by their stored guid; the text is
        /// read from the localiser at each call, so the localiser must be non-null.
        /// </summary>
        public static Dictionary<MessageParameterTypeGuid, string> ToDictionary(IMessageParameterTypeLocaliser localisationRepository)
        {
            Dictionary<MessageParameterTypeGuid, string> dictionary = new Dictionary<MessageParameterTypeGuid, string>
            {
                { DateTimeType, localisationRepository.Mobile_Enumeration_MessageParameterType_DateTimeType },
                { CurrencyType, localisationRepository.Mobile_Enumeration_MessageParameterType_CurrencyType }
            };
            return dictionary;
        }

        /// <summary>
        /// The keys come from ToString with no format, which is Guid's default hyphenated form, so
        /// a lookup needs the guid written the same way.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(IMessageParameterTypeLocaliser localisationRepository)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { DateTimeType.ToString(), localisationRepository.Mobile_Enumeration_MessageParameterType_DateTimeType },
                { CurrencyType.ToString(), localisationRepository.Mobile_Enumeration_MessageParameterType_CurrencyType }
            };
            return dictionary;
        }

        /// <summary>
        /// The number is cast and then described through the extension, so a number that names no
        /// member gives an empty string, not the StringType text.
        /// </summary>
        public static string GetDescription(long value, IMessageParameterTypeLocaliser localisationRepository)
        {
            return ((MessageParameterTypeEnum)value).GetDescription(localisationRepository);
        }

        public static string GetDescription(int value, IMessageParameterTypeLocaliser localisationRepository)
        {
            return ((MessageParameterTypeEnum)(long)value).GetDescription(localisationRepository);
        }
    }
}
