/*
 * Wraps a Guid as a country value and translates it to and from fixed GUIDs, CountryEnum members,
 * integers, names and localised labels. Both Map overloads read one table of private GUID
 * constants. The public instances are built from the enum through that table, and the static
 * constructor then registers the three real countries, without Unknown, in _guids. Building from a
 * string goes through Parse, which tries a GUID, then an integer, then a name, and falls back to
 * Unknown; building from a Guid stores it unchecked. CountryExtensions supplies nullable and
 * enum-side helpers that repeat the same mapping and description lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;
using Newtonsoft.Json;

namespace DorriBex.CommonLib.Enumerations
{
    /// <summary>
    /// Holds a single Guid, and the attributes send type conversion and JSON through the generic
    /// GUID-typed converters. Equality, hashing and ToString use the raw Guid, so any GUID can be
    /// held; only conversion to the enum folds unlisted GUIDs into Unknown.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<CountryGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<CountryGuid>))]
    public struct CountryGuid : IGuidTyped
    {
        #region Fields

        /// <summary>
        /// The only instance state. A default(CountryGuid) holds Guid.Empty, which equals
        /// _guid_Unknown and so maps to CountryEnum.Unknown.
        /// </summary>
        private Guid _guid;
        /// <summary>
        /// The static constructor fills this once with Australia, Canada and USA in that order;
        /// Unknown is not added.
        /// </summary>
        private static readonly List<CountryGuid> _guids = new List<CountryGuid>();
        /// <summary>
        /// Builds a new list on every read, so callers cannot change the shared registry.
        /// </summary>
        public static List<CountryGuid> Guids { get { return new List<CountryGuid>(_guids); } }

        /// <summary>
        /// These constants must stay declared above the public instances. Static field initialisers
        /// run in textual order, and the instances call Map, which reads these fields; declared
        /// below them, every instance would receive Guid.Empty.
        /// </summary>
        private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");
        private static readonly Guid _guid_Australia = new Guid("AC7CEC54-227E-4013-9EE2-D5C5F852DAD4");
        private static readonly Guid _guid_Canada = new Guid("D4A8EF4D-84EB-4B56-9BFD-0D41C0780E1C");
        private static readonly Guid _guid_USA = new Guid("8239931A-08D3-4DAF-AE04-07E079B2586E");

        /// <summary>
        /// Each instance is built from the enum through Map(CountryEnum), so it holds the matching
        /// constant above.
        /// </summary>
        public static readonly CountryGuid Unknown = new CountryGuid(CountryEnum.Unknown);
        public static readonly CountryGuid Australia = new CountryGuid(CountryEnum.Australia);
        public static readonly CountryGuid Canada = new CountryGuid(CountryEnum.Canada);
        public static readonly CountryGuid USA = new CountryGuid(CountryEnum.USA);

        #endregion

        #region Constructors

        /// <summary>
        /// Runs after all static field initialisers, so the instances it adds already hold their
        /// GUIDs.
        /// </summary>
        static CountryGuid()
        {
            _guids.Add(Australia);
            _guids.Add(Canada);
            _guids.Add(USA);
        }

        /// <summary>
        /// Stores the GUID as given with no check. A GUID outside the table survives here and in
        /// ToString, but ToEnum reports it as Unknown.
        /// </summary>
        public CountryGuid(Guid guid)
        {
            _guid = guid;
        }

        public CountryGuid(CountryEnum enumValue)
        {
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Goes through Parse, so unlike the Guid constructor an unrecognised GUID string collapses
        /// to Unknown's Guid.Empty. For example "canada" gives the Canada GUID and "9" gives
        /// Guid.Empty.
        /// </summary>
        public CountryGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Wraps whatever Guid the string's FromShortId extension produces, without checking it
        /// against the table.
        /// </summary>
        public static CountryGuid FromShortId(string shortId)
        {
            return new CountryGuid(shortId.FromShortId());
        }

        #endregion

        #region Operators

        /// <summary>
        /// Lets any string be assigned to CountryGuid. Parsing goes through the string constructor,
        /// so bad text takes Parse's Unknown fallback and no error is raised.
        /// </summary>
        public static implicit operator CountryGuid(string guidString)
        {
            return new CountryGuid(guidString);
        }

        /// <summary>
        /// A null value stays null; a present value is mapped through Map(Guid).
        /// </summary>
        public static implicit operator CountryEnum?(CountryGuid? countryGuid)
        {
            return countryGuid == null ? new CountryEnum?() : Map(countryGuid.Value._guid);
        }

        public static implicit operator CountryEnum(CountryGuid countryGuid)
        {
            return Map(countryGuid._guid);
        }

        /// <summary>
        /// Compares raw GUIDs, so two values holding different unlisted GUIDs are unequal even
        /// though both convert to CountryEnum.Unknown.
        /// </summary>
        public static bool operator ==(CountryGuid value1, CountryGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(CountryGuid value1, CountryGuid value2)
        {
            return value1._guid != value2._guid;
        }

        #endregion

        #region Methods

        public bool Equals(CountryGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Also returns true for a boxed Guid with the same value. Null and any other type compare
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (obj is Guid)
            {
                var guid = (Guid)obj;
                return guid == _guid;
            }
            if (obj.GetType() != GetType()) return false;
            return Equals((CountryGuid)obj);
        }

        /// <summary>
        /// Uses the Guid's hash so that equal values hash alike, which the instance-keyed
        /// dictionary in ToDictionary relies on.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Changes this value in place and accepts only GUID text, not the integers or names that
        /// Parse takes. On failure it returns false and leaves the current GUID untouched.
        /// </summary>
        public bool Bind(string value)
        {
            Guid result;
            if (Guid.TryParse(value, out result))
            {
                _guid = result;
                return true;
            }
            return false;
        }

        [NotNull]
        public override string ToString()
        {
            return _guid.ToString();
        }

        [NotNull]
        public string ToString([CanBeNull] string format)
        {
            return _guid.ToString(format);
        }

        public Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// Goes through ToEnum, so an unlisted GUID reports the underlying value of
        /// CountryEnum.Unknown.
        /// </summary>
        public long? ToLong()
        {
            return (long)this.ToEnum();
        }

        public int ToInt()
        {
            return (int)(long)this.ToEnum();
        }

        public CountryEnum ToEnum()
        {
            return Map(_guid);
        }

        #endregion

        #region Static Methods

        public static CountryGuid ParseExact(string input, [NotNull] string format)
        {
            return new CountryGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Succeeds for any well-formed GUID, even one missing from the table, and keeps it raw. On
        /// failure the out value is Unknown.
        /// </summary>
        public static bool TryParse([CanBeNull] string input, out CountryGuid result)
        {
            Guid guid;
            if (Guid.TryParse(input, out guid))
            {
                result = new CountryGuid(guid);
                return true;
            }
            else
            {
                result = Unknown;
                return false;
            }
        }

        public static bool TryParseExact([CanBeNull] string input, [NotNull] string format, out CountryGuid result)
        {
            Guid guid;
            if (Guid.TryParseExact(input, format, out guid))
            {
                result = new CountryGuid(guid);
                return true;
            }
            else
            {
                result = Unknown;
                return false;
            }
        }

        /// <summary>
        /// Casts straight to the enum and maps through the CountryEnum extension, so an integer
        /// that names no member gives Unknown.
        /// </summary>
        public static CountryGuid ToGuid(long value)
        {
            return ((CountryEnum)value).ToGuid();
        }

        public static CountryGuid ToGuid(int value)
        {
            return ((CountryEnum)value).ToGuid();
        }

        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        public static CountryGuid? ToGuid(long? value)
        {
            return value == null ? new CountryGuid?() : ((CountryEnum)value.Value).ToGuid();
        }

        public static CountryGuid? ToGuid(int? value)
        {
            return value == null ? new CountryGuid?() : ((CountryEnum)value.Value).ToGuid();
        }

        /// <summary>
        /// A bare cast: an integer that names no member passes through as an unnamed enum value,
        /// whereas ToGuid folds it to Unknown.
        /// </summary>
        public static CountryEnum ToEnum(long value)
        {
            return (CountryEnum)value;
        }

        public static CountryEnum ToEnum(int value)
        {
            return (CountryEnum)value;
        }

        public static CountryEnum? ToEnum(long? value)
        {
            return value == null ? new CountryEnum?() : (CountryEnum)value.Value;
        }

        public static CountryEnum? ToEnum(int? value)
        {
            return value == null ? new CountryEnum?() : (CountryEnum)value.Value;
        }

        /// <summary>
        /// Tries three forms in order. A GUID string is matched against the instances, then an
        /// integer against the literal table 0 to 3, then the text against the names ignoring case.
        /// Any unmatched value, including null, ends in Unknown. For example the Canada GUID string
        /// gives Canada, "2" gives Canada, "usa" gives USA and "7" gives Unknown.
        /// </summary>
        public static CountryGuid Parse(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid))
            {
                if (guid == Unknown.ToGuid()) return Unknown;
                if (guid == Australia.ToGuid()) return Australia;
                if (guid == Canada.ToGuid()) return Canada;
                if (guid == USA.ToGuid()) return USA;
                return Unknown;
            }
            long valueLong;
            if( Int64.TryParse(value, out valueLong) )
            {
                if( valueLong == 0 ) return Unknown;
                if( valueLong == 1 ) return Australia;
                if( valueLong == 2 ) return Canada;
                if( valueLong == 3 ) return USA;
                return Unknown;
            }
            if (String.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0) return Unknown;
            if (String.Compare(value, "Australia", StringComparison.OrdinalIgnoreCase) == 0) return Australia;
            if (String.Compare(value, "Canada", StringComparison.OrdinalIgnoreCase) == 0) return Canada;
            if (String.Compare(value, "USA", StringComparison.OrdinalIgnoreCase) == 0) return USA;
            return Unknown;
        }

        /// <summary>
        /// Any GUID outside the table maps to CountryEnum.Unknown. This table, Map(CountryEnum) and
        /// Parse repeat the same entries and must change together.
        /// </summary>
        private static CountryEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown) return CountryEnum.Unknown;
            if (guidValue == _guid_Australia) return CountryEnum.Australia;
            if (guidValue == _guid_Canada) return CountryEnum.Canada;
            if (guidValue == _guid_USA) return CountryEnum.USA;
            return CountryEnum.Unknown;
        }

        /// <summary>
        /// Inverse of Map(Guid); an enum value with no case here gets _guid_Unknown.
        /// </summary>
        private static Guid Map(CountryEnum countryEnum)
        {
            if (countryEnum == CountryEnum.Unknown) return _guid_Unknown;
            if (countryEnum == CountryEnum.Australia) return _guid_Australia;
            if (countryEnum == CountryEnum.Canada) return _guid_Canada;
            if (countryEnum == CountryEnum.USA) return _guid_USA;
            return _guid_Unknown;
        }

        /// <summary>
        /// Lists only the three real countries, leaving out Unknown to match _guids; a new list is
        /// built on each call.
        /// </summary>
        public static List<CountryEnum> ToList()
        {
            var list = new List<CountryEnum>
            {
                CountryEnum.Australia,
                CountryEnum.Canada,
                CountryEnum.USA,
            };
            return list;
        }

        /// <summary>
        /// Keys are the struct instances, with Unknown excluded. Each call reads the three labels
        /// from the localiser, and a null localiser throws on the first read.
        /// </summary>
        public static Dictionary<CountryGuid, string> ToDictionary(ICountryLocaliser localisationRepository)
        {
            var retVal = new Dictionary<CountryGuid, string>();
            retVal[Australia] = localisationRepository.Common_Enumeration_Country_Australia;
            retVal[Canada] = localisationRepository.Common_Enumeration_Country_Canada;
            retVal[USA] = localisationRepository.Common_Enumeration_Country_USA;
            return retVal;
        }

        /// <summary>
        /// Holds the same labels keyed by Guid.ToString(), the lowercase hyphenated form, so
        /// lookups need that exact text.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(ICountryLocaliser localisationRepository)
        {
            var retVal = new Dictionary<string, string>();
            retVal[Australia.ToString()] = localisationRepository.Common_Enumeration_Country_Australia;
            retVal[Canada.ToString()] = localisationRepository.Common_Enumeration_Country_Canada;
            retVal[USA.ToString()] = localisationRepository.Common_Enumeration_Country_USA;
            return retVal;
        }

        /// <summary>
        /// Casts to the enum and uses the CountryEnum description, so an integer that names no
        /// member gets "".
        /// </summary>
        public static string GetDescription(long value, ICountryLocaliser localisationRepository)
        {
            return ((CountryEnum)value).GetDescription(localisationRepository);
        }

        public static string GetDescription(int value, ICountryLocaliser localisationRepository)
        {
            return ((CountryEnum)value).GetDescription(localisationRepository);
        }

        #endregion
    }

    /// <summary>
    /// Extension helpers for the plain and nullable country types. Their tables repeat the struct's
    /// own and must be changed alongside it.
    /// </summary>
    public static class CountryExtensions
    {
        /// <summary>
        /// A null value gives an empty string rather than a label.
        /// </summary>
        public static string GetDescription(this CountryGuid? guid, ICountryLocaliser localisationRepository)
        {
            if (guid == null) return "";
            return guid.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// Covers Unknown, unlike ToDictionary. A value holding an unlisted GUID matches no case
        /// and returns "", even though its ToEnum reports Unknown.
        /// </summary>
        public static string GetDescription(this CountryGuid guid, ICountryLocaliser localisationRepository)
        {
            if (guid == CountryGuid.Unknown) return localisationRepository.Common_Enumeration_Country_Unknown;
            if (guid == CountryGuid.Australia) return localisationRepository.Common_Enumeration_Country_Australia;
            if (guid == CountryGuid.Canada) return localisationRepository.Common_Enumeration_Country_Canada;
            if (guid == CountryGuid.USA) return localisationRepository.Common_Enumeration_Country_USA;
            return "";
        }

        public static string GetDescription(this CountryEnum? type, ICountryLocaliser localisationRepository)
        {
            if (type == null) return "";
            return type.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// Enum values with no named case fall through to "".
        /// </summary>
        public static string GetDescription(this CountryEnum type, ICountryLocaliser localisationRepository)
        {
            if (type == CountryEnum.Unknown) return localisationRepository.Common_Enumeration_Country_Unknown;
            if (type == CountryEnum.Australia) return localisationRepository.Common_Enumeration_Country_Australia;
            if (type == CountryEnum.Canada) return localisationRepository.Common_Enumeration_Country_Canada;
            if (type == CountryEnum.USA) return localisationRepository.Common_Enumeration_Country_USA;
            return "";
        }

        /// <summary>
        /// Maps the enum to an instance, and unnamed values fall back to Unknown; the struct's
        /// ToGuid(long) and ToGuid(int) rely on this fallback.
        /// </summary>
        public static CountryGuid ToGuid(this CountryEnum type)
        {
            if (type == CountryEnum.Unknown) return CountryGuid.Unknown;
            if (type == CountryEnum.Australia) return CountryGuid.Australia;
            if (type == CountryEnum.Canada) return CountryGuid.Canada;
            if (type == CountryEnum.USA) return CountryGuid.USA;
            return CountryGuid.Unknown;
        }

        public static CountryGuid? ToGuid(this CountryEnum? type)
        {
            return type == null ? new CountryGuid?() : type.Value.ToGuid();
        }
    }
}
