/*
 * A value type wraps a GUID that stands for a site search type. It maps both ways to
 * SiteSearchTypeEnum, parses GUIDs, numbers or names, and builds localised label tables. Five
 * private GUID fields are the only source for the mapping: the public named values are built from
 * the enum through Map, and both Map methods fall back to All when nothing matches. The struct
 * keeps whatever GUID it is given, so equality and hashing use the raw GUID, while conversions to
 * the enum collapse unknown GUIDs to All. The attributes route type conversion and Newtonsoft.Json
 * serialisation through the shared GUID-typed converters.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations;

[TypeConverter(typeof(GuidTypedTypeConverter<SiteSearchTypeGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<SiteSearchTypeGuid>))]
public struct SiteSearchTypeGuid : IGuidTyped
{
    /// <summary>
    /// Decodes the short form with the CommonLib string extension and stores the resulting GUID as
    /// is, without checking it against the named values.
    /// </summary>
    public static SiteSearchTypeGuid FromShortId(string shortId)
    {
        return new SiteSearchTypeGuid(shortId.FromShortId());
    }

    /// <summary>
    /// This goes through the string constructor and therefore through Parse. So "permit", "4" or
    /// Permit's GUID text all become Permit, and text that matches nothing becomes All.
    /// </summary>
    public static implicit operator SiteSearchTypeGuid(string guidString)
    {
        return new SiteSearchTypeGuid(guidString);
    }

    /// <summary>
    /// A null struct gives a null enum. Otherwise the GUID is mapped, so a GUID that is not one of
    /// the named values converts to All.
    /// </summary>
    public static implicit operator SiteSearchTypeEnum?(SiteSearchTypeGuid? siteSearchTypeGuid)
    {
        if (siteSearchTypeGuid == null) return null;
        return Map(((SiteSearchTypeGuid) siteSearchTypeGuid)._guid);
    }

    public static implicit operator SiteSearchTypeEnum(SiteSearchTypeGuid siteSearchTypeGuid)
    {
        return Map(siteSearchTypeGuid._guid);
    }

    public static bool operator ==(SiteSearchTypeGuid value1, SiteSearchTypeGuid value2)
    {
        return value1._guid == value2._guid;
    }

    public static bool operator !=(SiteSearchTypeGuid value1, SiteSearchTypeGuid value2)
    {
        return value1._guid != value2._guid;
    }

    public bool Equals(SiteSearchTypeGuid other)
    {
        return _guid.Equals(other._guid);
    }

    /// <summary>
    /// A raw Guid is also accepted and compared with the wrapped value. Any other object type,
    /// including SiteSearchTypeEnum, returns false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        if (obj is Guid)
        {
            var guid = (Guid) obj;
            return guid == _guid;
        }

        if (obj.GetType() != GetType()) return false;
        return Equals((SiteSearchTypeGuid) obj);
    }

    /// <summary>
    /// Hashing only the wrapped GUID keeps the hash consistent with Equals and ==, which the
    /// Dictionary built in ToDictionary relies on for its keys.
    /// </summary>
    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Changes this instance in place and, unlike Parse, keeps any well-formed GUID. On failure the
    /// current value is left as it was. Because this is a struct, only the variable it is called on
    /// changes.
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

    /// <summary>
    /// Goes through ToEnum, so a GUID outside the named values reports All's numeric value.
    /// </summary>
    public long? ToLong()
    {
        return (long) ToEnum();
    }

    public int ToInt()
    {
        return (int) (long) ToEnum();
    }

    public SiteSearchTypeEnum ToEnum()
    {
        return Map(_guid);
    }
    
    private Guid _guid;
    /// <summary>
    /// Holds the named values other than All. The static constructor fills it, and it is read only
    /// through Guids.
    /// </summary>
    private static List<SiteSearchTypeGuid> _guids = new List<SiteSearchTypeGuid>();

    /// <summary>
    /// These fields must stay above the public named values. Static fields initialise in textual
    /// order, and the named values call Map, which reads these fields.
    /// </summary>
    static readonly Guid _guid_All = new Guid("00000000-0000-0000-0000-000000000000"); 
    static readonly Guid _guid_OffStreet = new Guid("B775B6B9-B6DD-411B-A803-ACC8C6699532"); 
    static readonly Guid _guid_OnStreet = new Guid("405C50EE-3AF7-4DA5-9ECC-20D96D8C111F"); 
    static readonly Guid _guid_Booking = new Guid("00424448-9928-48F2-A84C-C2B2DDCC7A49"); 
    static readonly Guid _guid_Permit = new Guid("E2056478-19F7-4AF8-BE57-C353302B0C57"); 

    /// <summary>
    /// Each named value is built from its enum member via Map, so it holds the matching private
    /// GUID.
    /// </summary>
    public static readonly SiteSearchTypeGuid All = new SiteSearchTypeGuid(SiteSearchTypeEnum.All);
    public static readonly SiteSearchTypeGuid OffStreet = new SiteSearchTypeGuid(SiteSearchTypeEnum.OffStreet);
    public static readonly SiteSearchTypeGuid OnStreet = new SiteSearchTypeGuid(SiteSearchTypeEnum.OnStreet);
    public static readonly SiteSearchTypeGuid Booking = new SiteSearchTypeGuid(SiteSearchTypeEnum.Booking);
    public static readonly SiteSearchTypeGuid Permit = new SiteSearchTypeGuid(SiteSearchTypeEnum.Permit);

    static SiteSearchTypeGuid()
    {
        _guids.Add(OffStreet);
        _guids.Add(OnStreet);
        _guids.Add(Booking);
        _guids.Add(Permit);
    }

    /// <summary>
    /// Returns a fresh copy on each call, so callers cannot change the shared list. It has four
    /// entries, and All is not among them.
    /// </summary>
    public static List<SiteSearchTypeGuid> Guids
    {
        get { return new List<SiteSearchTypeGuid>(_guids); }
    }

    public SiteSearchTypeGuid(Guid guid)
    {
        _guid = guid;
    }

    public SiteSearchTypeGuid(SiteSearchTypeEnum enumValue)
    {
        _guid = Map(enumValue);
    }

    /// <summary>
    /// Resolves through Parse, so an unrecognised GUID string is stored as All's GUID. The Guid
    /// constructor and TryParse keep such a GUID unchanged instead.
    /// </summary>
    public SiteSearchTypeGuid(string stringValue)
    {
        _guid = Parse(stringValue).ToGuid();
    }

    public static SiteSearchTypeGuid ParseExact(string input, string format)
    {
        return new SiteSearchTypeGuid(Guid.ParseExact(input, format));
    }

    /// <summary>
    /// Succeeds for any well-formed GUID, known or not. On failure, result is set to All and false
    /// is returned.
    /// </summary>
    public static bool TryParse(string input, out SiteSearchTypeGuid result)
    {
        if (Guid.TryParse(input, out var guid))
        {
            result = new SiteSearchTypeGuid(guid);
            return true;
        }

        result = All;
        return false;
    }

    /// <summary>
    /// Behaves like TryParse but also requires the given format. For example, with format "N", text
    /// that contains hyphens fails and yields All.
    /// </summary>
    public static bool TryParseExact(string input, string format, out SiteSearchTypeGuid result)
    {
        if (Guid.TryParseExact(input, format, out var guid))
        {
            result = new SiteSearchTypeGuid(guid);
            return true;
        }

        result = All;
        return false;
    }
    /// <summary>
    /// Casts the number straight to the enum and then uses the extension ToGuid, so a number that
    /// names no member gives All.
    /// </summary>
    public static SiteSearchTypeGuid ToGuid(long value)
    {
        return ((SiteSearchTypeEnum) value).ToGuid();
    }

    public static SiteSearchTypeGuid ToGuid(int value)
    {
        return ((SiteSearchTypeEnum) (long) value).ToGuid();
    }

    public string ToShortId()
    {
        return _guid.ToShortId();
    }

    public static SiteSearchTypeGuid? ToGuid(long? value)
    {
        if (value == null) return null;
        return ((SiteSearchTypeEnum) value.Value).ToGuid();
    }

    public static SiteSearchTypeGuid? ToGuid(int? value)
    {
        if (value == null) return null;
        return ((SiteSearchTypeEnum) (long) value.Value).ToGuid();
    }

    public static SiteSearchTypeEnum ToEnum(long value)
    {
        return (SiteSearchTypeEnum) value;
    }

    public static SiteSearchTypeEnum ToEnum(int value)
    {
        return (SiteSearchTypeEnum) (long) value;
    }

    public static SiteSearchTypeEnum? ToEnum(long? value)
    {
        if (value == null) return null;
        return (SiteSearchTypeEnum) value.Value;
    }

    public static SiteSearchTypeEnum? ToEnum(int? value)
    {
        if (value == null) return null;
        return (SiteSearchTypeEnum) (long) value.Value;
    }

    /// <summary>
    /// Tries three forms in order: GUID text, then a whole number, then a member name compared
    /// ignoring case. Example: "3" is not a GUID, parses as long 3 and returns Booking; "OFFSTREET"
    /// fails both and matches OffStreet by name. The number table 0 to 4 is fixed in this method
    /// rather than taken from the enum, and anything unmatched, including null or an unknown GUID,
    /// returns All.
    /// </summary>
    public static SiteSearchTypeGuid Parse(string value)
    {
        if (Guid.TryParse(value, out var guidValue))
        {
            if (guidValue == All.ToGuid()) return All;
            if (guidValue == OffStreet.ToGuid()) return OffStreet;
            if (guidValue == OnStreet.ToGuid()) return OnStreet;
            if (guidValue == Booking.ToGuid()) return Booking;
            if (guidValue == Permit.ToGuid()) return Permit;
            return All; // default
        }

        if (long.TryParse(value, out var longValue))
        {
            if (longValue == 0) return All;
            if (longValue == 1) return OffStreet;
            if (longValue == 2) return OnStreet;
            if (longValue == 3) return Booking;
            if (longValue == 4) return Permit;
            return All; // default
        }

        if (string.Compare(value, "All", StringComparison.OrdinalIgnoreCase) == 0) return All;
        if (string.Compare(value, "OffStreet", StringComparison.OrdinalIgnoreCase) == 0) return OffStreet;
        if (string.Compare(value, "OnStreet", StringComparison.OrdinalIgnoreCase) == 0) return OnStreet;
        if (string.Compare(value, "Booking", StringComparison.OrdinalIgnoreCase) == 0) return Booking;
        if (string.Compare(value, "Permit", StringComparison.OrdinalIgnoreCase) == 0) return Permit;
        return All; // default
    }

    /// <summary>
    /// Every GUID yields some member, because unknown GUIDs become All.
    /// </summary>
    static SiteSearchTypeEnum Map(Guid guidValue)
    {
        if (guidValue == _guid_All) return SiteSearchTypeEnum.All;
            
        if (guidValue == _guid_OffStreet) return SiteSearchTypeEnum.OffStreet;
            
        if (guidValue == _guid_OnStreet) return SiteSearchTypeEnum.OnStreet;
            
        if (guidValue == _guid_Booking) return SiteSearchTypeEnum.Booking;
            
        if (guidValue == _guid_Permit) return SiteSearchTypeEnum.Permit;
            
        return SiteSearchTypeEnum.All; // default
    }

    /// <summary>
    /// Enum values outside the five members map to All's GUID.
    /// </summary>
    static Guid Map(SiteSearchTypeEnum siteSearchTypeEnum)
    {
        if (siteSearchTypeEnum == SiteSearchTypeEnum.All) return _guid_All;

        if (siteSearchTypeEnum == SiteSearchTypeEnum.OffStreet) return _guid_OffStreet;

        if (siteSearchTypeEnum == SiteSearchTypeEnum.OnStreet) return _guid_OnStreet;

        if (siteSearchTypeEnum == SiteSearchTypeEnum.Booking) return _guid_Booking;

        if (siteSearchTypeEnum == SiteSearchTypeEnum.Permit) return _guid_Permit;

        return _guid_All; // default
    }

    /// <summary>
    /// Lists the four members other than All, in the same order as Guids.
    /// </summary>
    public static List<SiteSearchTypeEnum> ToList()
    {
        return new List<SiteSearchTypeEnum>
        {
            SiteSearchTypeEnum.OffStreet,
            SiteSearchTypeEnum.OnStreet,
            SiteSearchTypeEnum.Booking,
            SiteSearchTypeEnum.Permit
        };
    }

    /// <summary>
    /// Labels are read from the localiser on each call, so the result reflects its current strings.
    /// All has no entry.
    /// </summary>
    public static Dictionary<SiteSearchTypeGuid, string> ToDictionary(
        ISiteSearchTypeLocaliser localisationRepository)
    {
        return new Dictionary<SiteSearchTypeGuid, string>
        {
            [OffStreet] = localisationRepository.Mobile_Enumeration_SiteSearchType_OffStreet,
            [OnStreet] = localisationRepository.Mobile_Enumeration_SiteSearchType_OnStreet,
            [Booking] = localisationRepository.Mobile_Enumeration_SiteSearchType_Booking,
            [Permit] = localisationRepository.Mobile_Enumeration_SiteSearchType_Permit
        };
    }

    /// <summary>
    /// Keys are the GUIDs' default ToString output, the hyphenated lowercase "D" format, so lookups
    /// must use that same format.
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary(ISiteSearchTypeLocaliser localisationRepository)
    {
        return new Dictionary<string, string>
        {
            [OffStreet.ToString()] = localisationRepository.Mobile_Enumeration_SiteSearchType_OffStreet,
            [OnStreet.ToString()] = localisationRepository.Mobile_Enumeration_SiteSearchType_OnStreet,
            [Booking.ToString()] = localisationRepository.Mobile_Enumeration_SiteSearchType_Booking,
            [Permit.ToString()] = localisationRepository.Mobile_Enumeration_SiteSearchType_Permit
        };
    }

    /// <summary>
    /// Casts the number to the enum and uses the enum's GetDescription, so a number that names no
    /// member returns an empty string.
    /// </summary>
    public static string GetDescription(long value, ISiteSearchTypeLocaliser localisationRepository)
    {
        return ((SiteSearchTypeEnum) value).GetDescription(localisationRepository);
    }

    public static string GetDescription(int value, ISiteSearchTypeLocaliser localisationRepository)
    {
        return ((SiteSearchTypeEnum) (long) value).GetDescription(localisationRepository);
    }
}
