// ReSharper disable VirtualMemberCallInConstructor

#pragma warning disable 1591

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using DorriBex.CommonLib.Extensions;
    using DorriBex.CommonLib.Interfaces;
    using DorriBex.CommonLib.Serialization;
    using DorriBex.CommonLib.TypeConverters;


    using global::Newtonsoft.Json;

    /// <summary>
    /// Wraps a Guid as a typed identifier for one mobile setting. Conversion through the component
    /// model and Json.NET is handed to the common library's generic converters, which receive this
    /// type as their type argument. The struct holds only the Guid, so any Guid can be stored. Only
    /// the six listed values map to a named member, and every other Guid maps to Unknown when
    /// turned into the enum.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<MobileSettingGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<MobileSettingGuid >))]
    public struct MobileSettingGuid : IGuidTyped
    {
        /// <summary>
        /// This is the only instance state. Equality, hashing, formatting and enum mapping all read
        /// it, and Bind is the only member apart from the constructors that writes it.
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// Registry of the named instances, filled by the static constructor. It stays private;
        /// callers see it only through the copying Guids property.
        /// </summary>
        private static List<MobileSettingGuid> _guids = new List<MobileSettingGuid>();

        /// <summary>
        /// Hands out a fresh copy on each read, so adding to or clearing the returned list leaves
        /// the registry untouched.
        /// </summary>
        public static List<MobileSettingGuid> Guids => new List<MobileSettingGuid>(_guids);

        /// <summary>
        /// These Guid constants must stay declared above the public instances. Static fields
        /// initialise in text order, and each instance constructor calls Map, which reads these
        /// fields. If they were moved below, the instances would be built before the constants were
        /// set.
        /// </summary>
        private static readonly Guid _guid_Unknown = new Guid("{00000000-0000-0000-0000-000000000000}");
        private static readonly Guid _guid_Terms_Url = new Guid("{C8F438FF-0527-449F-8229-CB544EAA49AC}");
        private static readonly Guid _guid_Privacy_Url = new Guid("{87AB441B-4936-46AC-A522-849AF7EE2586}");
        private static readonly Guid _guid_CreditCard_Url = new Guid("{76F4425E-80F0-4DCF-A3BB-8573656FD9F1}");
        private static readonly Guid _guid_Support_Url = new Guid("{38160D7B-6C35-4294-B8E9-CEEC51F678A6}");
        private static readonly Guid _guid_Faq_Url = new Guid("{C19F6EE2-C68E-4801-A6FA-FBC7DD99C911}");

        /// <summary>
        /// Each named instance is built from its enum value, so its Guid comes from Map. A member
        /// added to the enum needs a constant above, a branch in both Map methods and in Parse, and
        /// an entry in the extension methods and dictionaries.
        /// </summary>
        public static readonly MobileSettingGuid Unknown = new MobileSettingGuid(MobileSettingEnum.Unknown);
        public static readonly MobileSettingGuid Terms_Url = new MobileSettingGuid(MobileSettingEnum.Terms_Url);
        public static readonly MobileSettingGuid Privacy_Url = new MobileSettingGuid(MobileSettingEnum.Privacy_Url);
        public static readonly MobileSettingGuid CreditCard_Url = new MobileSettingGuid(MobileSettingEnum.CreditCard_Url);
        public static readonly MobileSettingGuid Support_Url = new MobileSettingGuid(MobileSettingEnum.Support_Url);
        public static readonly MobileSettingGuid Faq_Url = new MobileSettingGuid(MobileSettingEnum.Faq_Url);

        /// <summary>
        /// Runs after all static field initialisers, so the instances added here already hold their
        /// mapped Guids. The list order is Unknown first, then the five settings.
        /// </summary>
        static MobileSettingGuid()
        {
            _guids.Add(Unknown);
            _guids.Add(Terms_Url);
            _guids.Add(Privacy_Url);
            _guids.Add(CreditCard_Url);
            _guids.Add(Support_Url);
            _guids.Add(Faq_Url);
        }

        /// <summary>
        /// Stores the Guid as given without checking it against the known constants. An unlisted
        /// Guid survives here and only collapses to Unknown when it is converted to the enum or a
        /// description.
        /// </summary>
        public MobileSettingGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// An enum value outside the six named members maps to the Unknown Guid through the final
        /// fallback in Map.
        /// </summary>
        public MobileSettingGuid(MobileSettingEnum enumValue)
        {
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Goes through Parse, so the text may be a Guid, a number or a member name. Anything Parse
        /// does not recognise, including null, ends up as Unknown rather than throwing.
        /// </summary>
        public MobileSettingGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Passes the text to the common library's FromShortId extension and wraps its result
        /// through the matching constructor. ToShortId is the reverse direction.
        /// </summary>
        public static MobileSettingGuid FromShortId(string shortId)
        {
            return new MobileSettingGuid(shortId.FromShortId());
        }

        /// <summary>
        /// Lets a string be assigned directly, using the same lenient rules as Parse; for example
        /// "privacy_url" becomes Privacy_Url.
        /// </summary>
        public static implicit operator MobileSettingGuid(string guidString)
        {
            return new MobileSettingGuid(guidString);
        }

        /// <summary>
        /// A null wrapper gives a null enum. Otherwise the Guid is mapped, so an unlisted Guid
        /// becomes Unknown.
        /// </summary>
        public static implicit operator MobileSettingEnum?(MobileSettingGuid? mobileSettingGuid)
        {
            return mobileSettingGuid == null
                        ? null
                        : MobileSettingGuid.Map(mobileSettingGuid.Value._guid);
        }

        public static implicit operator MobileSettingEnum(MobileSettingGuid mobileSettingGuid)
        {
            return MobileSettingGuid.Map(mobileSettingGuid._guid);
        }

        /// <summary>
        /// Compares only the wrapped Guids. Two instances built by different routes, such as one
        /// from the enum and one from Guid text, are equal when their Guids match.
        /// </summary>
        public static bool operator ==(MobileSettingGuid value1, MobileSettingGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(MobileSettingGuid value1, MobileSettingGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public bool Equals(MobileSettingGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Accepts either another instance of this struct or a boxed Guid. A Guid is compared
        /// directly against the wrapped value, and any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj is Guid)
            {
                var guid = (Guid)obj;
                return guid == _guid;
            }

            if (obj.GetType() != GetType())
                return false;

            return Equals((MobileSettingGuid)obj);
        }

        /// <summary>
        /// Uses the Guid's hash so that instances that are equal under Equals hash alike, which the
        /// dictionary keys in ToDictionary rely on.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Overwrites the Guid only when the text parses as a Guid; on failure the old value stays
        /// and false is returned. Unlike Parse, it takes no numbers or names and keeps unlisted
        /// Guids. Because this is a struct, the change reaches only the variable it is called on.
        /// </summary>
        public bool Bind(string value)
        {
            Guid guid;

            if (Guid.TryParse(value, out guid))
            {
                _guid = guid;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the Guid's default format, which is also the key format produced by
        /// ToStringDictionary.
        /// </summary>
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

        /// <summary>
        /// Never returns null even though the return type allows it. The value is the enum's number
        /// after mapping, so an unlisted Guid gives the number of Unknown.
        /// </summary>
        public long? ToLong()
        {
            return (long)this.ToEnum();
        }

        /// <summary>
        /// Casts the enum to long first, then narrows the result to int.
        /// </summary>
        public int ToInt()
        {
            return (int)(long)this.ToEnum();
        }

        public MobileSettingEnum ToEnum()
        {
            return Map(_guid);
        }

        /// <summary>
        /// Guid.ParseExact throws a FormatException when the input does not match the format. A
        /// Guid that parses is kept even when it is not one of the six.
        /// </summary>
        public static MobileSettingGuid ParseExact(string input, string format)
        {
            return new MobileSettingGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Any well-formed Guid succeeds and is kept as it is, even if unlisted. Only malformed
        /// text fails, and then result is set to Unknown. Numbers and names are not accepted here,
        /// unlike in Parse.
        /// </summary>
        public static bool TryParse(string input, out MobileSettingGuid result)
        {
            Guid guid;

            if (Guid.TryParse(input, out guid))
            {
                result = new MobileSettingGuid(guid);
                return true;
            }

            result = MobileSettingGuid.Unknown;
            return false;
        }

        /// <summary>
        /// Works like TryParse, but the text must match the given Guid format; for example, "N"
        /// expects 32 digits without hyphens.
        /// </summary>
        public static bool TryParseExact(string input, string format, out MobileSettingGuid result)
        {
            Guid guid;

            if (Guid.TryParseExact(input, format, out guid))
            {
                result = new MobileSettingGuid(guid);
                return true;
            }

            result = MobileSettingGuid.Unknown;
            return false;
        }

        /// <summary>
        /// Casts the number to the enum and maps it through the extension ToGuid, so a number that
        /// matches no member yields Unknown.
        /// </summary>
        public static MobileSettingGuid ToGuid(long value)
        {
            return MobileSettingExtensions.ToGuid((MobileSettingEnum)value);
        }

        public static MobileSettingGuid ToGuid(int value)
        {
            return MobileSettingExtensions.ToGuid((MobileSettingEnum)(long)value);
        }

        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        /// <summary>
        /// Null stays null; otherwise this applies the same mapping as the non-nullable overload.
        /// </summary>
        public static MobileSettingGuid? ToGuid(long? value)
        {
            return value == null
                ? null
                : MobileSettingExtensions.ToGuid((MobileSettingEnum)value.Value);
        }

        public static MobileSettingGuid? ToGuid(int? value)
        {
            return value == null
                ? null
                : MobileSettingExtensions.ToGuid((MobileSettingEnum)(long)value.Value);
        }

        /// <summary>
        /// A plain cast with no check. A number outside the defined members comes back as an
        /// undefined enum value rather than as Unknown.
        /// </summary>
        public static MobileSettingEnum ToEnum(long value)
        {
            return (MobileSettingEnum)value;
        }

        public static MobileSettingEnum ToEnum(int value)
        {
            return (MobileSettingEnum)(long)value;
        }

        public static MobileSettingEnum? ToEnum(long? value)
        {
            return value == null
                ? null
                : (MobileSettingEnum?)value;
        }

        public static MobileSettingEnum? ToEnum(int? value)
        {
            return value == null
                ? null
                : (MobileSettingEnum?)value;
        }

        /// <summary>
        /// Tries three readings in order: Guid text, then an integer, then a member name compared
        /// without regard to case. A Guid or number that parses but matches no member returns
        /// Unknown at once, without trying the later readings. Text that fits none of the readings,
        /// including null, also gives Unknown. For example, "faq_url" fails the first two readings
        /// and then matches Faq_Url by name.
        /// </summary>
        public static MobileSettingGuid Parse(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid))
            {
                if (guid == MobileSettingGuid.Unknown.ToGuid())
                    return MobileSettingGuid.Unknown;
                if (guid == MobileSettingGuid.Terms_Url.ToGuid())
                    return MobileSettingGuid.Terms_Url;
                if (guid == MobileSettingGuid.Privacy_Url.ToGuid())
                    return MobileSettingGuid.Privacy_Url;
                if (guid == MobileSettingGuid.CreditCard_Url.ToGuid())
                    return MobileSettingGuid.CreditCard_Url;
                if (guid == MobileSettingGuid.Support_Url.ToGuid())
                    return MobileSettingGuid.Support_Url;
                if (guid == MobileSettingGuid.Faq_Url.ToGuid())
                    return MobileSettingGuid.Faq_Url;

                return MobileSettingGuid.Unknown;
            }

            long lng;
            if (long.TryParse(value, out lng))
            {
                // Each enum value is narrowed to int before it is compared with the parsed long.
                if (lng == (int)MobileSettingEnum.Unknown)
                    return MobileSettingGuid.Unknown;
                if (lng == (int)MobileSettingEnum.Terms_Url)
                    return MobileSettingGuid.Terms_Url;
                if (lng == (int)MobileSettingEnum.Privacy_Url)
                    return MobileSettingGuid.Privacy_Url;
                if (lng == (int)MobileSettingEnum.CreditCard_Url)
                    return MobileSettingGuid.CreditCard_Url;
                if (lng == (int)MobileSettingEnum.Support_Url)
                    return MobileSettingGuid.Support_Url;
                if (lng == (int)MobileSettingEnum.Faq_Url)
                    return MobileSettingGuid.Faq_Url;

                return MobileSettingGuid.Unknown;
            }

            // Names must match exactly apart from case. Surrounding spaces make every comparison
            // fail, and the result is then Unknown.
            if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0)
                return MobileSettingGuid.Unknown;
            if (string.Compare(value, "Terms_Url", StringComparison.OrdinalIgnoreCase) == 0)
                return MobileSettingGuid.Terms_Url;
            if (string.Compare(value, "Privacy_Url", StringComparison.OrdinalIgnoreCase) == 0)
                return MobileSettingGuid.Privacy_Url;
            if (string.Compare(value, "CreditCard_Url", StringComparison.OrdinalIgnoreCase) == 0)
                return MobileSettingGuid.CreditCard_Url;
            if (string.Compare(value, "Support_Url", StringComparison.OrdinalIgnoreCase) == 0)
                return MobileSettingGuid.Support_Url;
            if (string.Compare(value, "Faq_Url", StringComparison.OrdinalIgnoreCase) == 0)
                return MobileSettingGuid.Faq_Url;

            return MobileSettingGuid.Unknown;
        }

        /// <summary>
        /// Maps a Guid to its enum value; an unlisted Guid falls through to Unknown.
        /// </summary>
        private static MobileSettingEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown)
                return MobileSettingEnum.Unknown;
            if (guidValue == _guid_Terms_Url)
                return MobileSettingEnum.Terms_Url;
            if (guidValue == _guid_Privacy_Url)
                return MobileSettingEnum.Privacy_Url;
            if (guidValue == _guid_CreditCard_Url)
                return MobileSettingEnum.CreditCard_Url;
            if (guidValue == _guid_Support_Url)
                return MobileSettingEnum.Support_Url;
            if (guidValue == _guid_Faq_Url)
                return MobileSettingEnum.Faq_Url;

            return MobileSettingEnum.Unknown;
        }

        /// <summary>
        /// The inverse of the other Map for the six members; any other enum value gives the Unknown
        /// Guid.
        /// </summary>
        private static Guid Map(MobileSettingEnum mobileSettingEnum)
        {
            if (mobileSettingEnum == MobileSettingEnum.Unknown)
                return _guid_Unknown;
            if (mobileSettingEnum == MobileSettingEnum.Terms_Url)
                return _guid_Terms_Url;
            if (mobileSettingEnum == MobileSettingEnum.Privacy_Url)
                return _guid_Privacy_Url;
            if (mobileSettingEnum == MobileSettingEnum.CreditCard_Url)
                return _guid_CreditCard_Url;
            if (mobileSettingEnum == MobileSettingEnum.Support_Url)
                return _guid_Support_Url;
            if (mobileSettingEnum == MobileSettingEnum.Faq_Url)
                return _guid_Faq_Url;

            return _guid_Unknown;
        }

        /// <summary>
        /// Lists the same members, in the same order as the registry, but as enum values.
        /// </summary>
        public static List<MobileSettingEnum> ToList()
        {
            return new List<MobileSettingEnum>
            {
                MobileSettingEnum.Unknown,
                MobileSettingEnum.Terms_Url,
                MobileSettingEnum.Privacy_Url,
                MobileSettingEnum.CreditCard_Url,
                MobileSettingEnum.Support_Url,
                MobileSettingEnum.Faq_Url
            };
        }

        /// <summary>
        /// Pairs each named instance with its localised text from the given localiser. The
        /// collection initializer calls Add, so the keys must stay distinct or construction throws.
        /// </summary>
        public static Dictionary<MobileSettingGuid, string> ToDictionary(IMobileSettingLocaliser localisationRepository)
        {
            return new Dictionary<MobileSettingGuid, string>
            {
                {Unknown, localisationRepository.Mobile_Enumeration_MobileSetting_Unknown},
                {Terms_Url, localisationRepository.Mobile_Enumeration_MobileSetting_Terms_Url},
                {Privacy_Url, localisationRepository.Mobile_Enumeration_MobileSetting_Privacy_Url},
                {CreditCard_Url, localisationRepository.Mobile_Enumeration_MobileSetting_CreditCard_Url},
                {Support_Url, localisationRepository.Mobile_Enumeration_MobileSetting_Support_Url},
                {Faq_Url, localisationRepository.Mobile_Enumeration_MobileSetting_Faq_Url}
            };
        }

        /// <summary>
        /// Holds the same pairs, keyed by each instance's default Guid text from ToString, so
        /// lookups must use that format.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(IMobileSettingLocaliser localisationRepository)
        {
            return new Dictionary<string, string>
            {
                {Unknown.ToString(), localisationRepository.Mobile_Enumeration_MobileSetting_Unknown},
                {Terms_Url.ToString(), localisationRepository.Mobile_Enumeration_MobileSetting_Terms_Url},
                {Privacy_Url.ToString(), localisationRepository.Mobile_Enumeration_MobileSetting_Privacy_Url},
                {CreditCard_Url.ToString(), localisationRepository.Mobile_Enumeration_MobileSetting_CreditCard_Url},
                {Support_Url.ToString(), localisationRepository.Mobile_Enumeration_MobileSetting_Support_Url},
                {Faq_Url.ToString(), localisationRepository.Mobile_Enumeration_MobileSetting_Faq_Url}
            };
        }

        /// <summary>
        /// Casts the number to the enum and delegates. A number that matches no member gives an
        /// empty description.
        /// </summary>
        public static string GetDescription(long value, IMobileSettingLocaliser localisationRepository)
        {
            return MobileSettingExtensions.GetDescription((MobileSettingEnum)value,
                                                          localisationRepository);
        }

        public static string GetDescription(int value, IMobileSettingLocaliser localisationRepository)
        {
            return MobileSettingExtensions.GetDescription((MobileSettingEnum)(long)value,
                                                          localisationRepository);
        }

    }

    /// <summary>
    /// Extension counterparts that map instances and enum values to localised descriptions, and map
    /// enum values back to the shared instances.
    /// </summary>
    public static class MobileSettingExtensions
    {
        /// <summary>
        /// A null value gives an empty description without calling the localiser.
        /// </summary>
        public static string GetDescription(this MobileSettingGuid? guid,
                                            IMobileSettingLocaliser localisationRepository)
        {
            return guid == null
                        ? ""
                        : guid.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// Compares against the named instances with ==, so only the six listed Guids get a
        /// description; any other Guid gives an empty string.
        /// </summary>
        public static string GetDescription(this MobileSettingGuid guid,
                                            IMobileSettingLocaliser localisationRepository)
        {
            if (guid == MobileSettingGuid.Unknown)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Unknown;
            if (guid == MobileSettingGuid.Terms_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Terms_Url;
            if (guid == MobileSettingGuid.Privacy_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Privacy_Url;
            if (guid == MobileSettingGuid.CreditCard_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_CreditCard_Url;
            if (guid == MobileSettingGuid.Support_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Support_Url;
            if (guid == MobileSettingGuid.Faq_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Faq_Url;

            return "";
        }

        public static string GetDescription(this MobileSettingEnum? type,
                                            IMobileSettingLocaliser localisationRepository)
        {
            return type == null
                        ? ""
                        : type.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// Does the same lookup keyed by enum value; a value outside the six gives an empty string.
        /// </summary>
        public static string GetDescription(this MobileSettingEnum type,
                                            IMobileSettingLocaliser localisationRepository)
        {
            if (type == MobileSettingEnum.Unknown)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Unknown;
            if (type == MobileSettingEnum.Terms_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Terms_Url;
            if (type == MobileSettingEnum.Privacy_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Privacy_Url;
            if (type == MobileSettingEnum.CreditCard_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_CreditCard_Url;
            if (type == MobileSettingEnum.Support_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Support_Url;
            if (type == MobileSettingEnum.Faq_Url)
                return localisationRepository.Mobile_Enumeration_MobileSetting_Faq_Url;

            return "";
        }


        /// <summary>
        /// Returns the shared static instances, and an undefined value gives Unknown. The static
        /// ToGuid overloads on the struct route through here.
        /// </summary>
        public static MobileSettingGuid ToGuid(this MobileSettingEnum type)
        {
            if (type == MobileSettingEnum.Unknown)
                return MobileSettingGuid.Unknown;
            if (type == MobileSettingEnum.Terms_Url)
                return MobileSettingGuid.Terms_Url;
            if (type == MobileSettingEnum.Privacy_Url)
                return MobileSettingGuid.Privacy_Url;
            if (type == MobileSettingEnum.CreditCard_Url)
                return MobileSettingGuid.CreditCard_Url;
            if (type == MobileSettingEnum.Support_Url)
                return MobileSettingGuid.Support_Url;
            if (type == MobileSettingEnum.Faq_Url)
                return MobileSettingGuid.Faq_Url;

            return MobileSettingGuid.Unknown;
        }

        /// <summary>
        /// Null stays null; otherwise the non-nullable overload does the mapping.
        /// </summary>
        public static MobileSettingGuid? ToGuid(this MobileSettingEnum? type)
        {
            return type == null
                        ? null
                        : type.Value.ToGuid();
        }

    }
}

#pragma warning restore 1591
