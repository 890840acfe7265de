using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

/// <summary>
/// This is defined as a guid to have an attested value as things change over time.  It makes it more clear which system we
/// are referring to.
/// </summary>
[TypeConverter(typeof(GuidTypedTypeConverter<OperatingSystemTypeGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<OperatingSystemTypeGuid>))]
public struct OperatingSystemTypeGuid : IGuidTyped
{
    /// <summary>
    /// Not readonly so Bind can overwrite it; Bind on a copy of the struct leaves the original
    /// unchanged.
    /// </summary>
    private Guid _guid;

    /// <summary>
    /// These three fields must stay above the static instances below: static initialisers run in
    /// text order, and if these came later Map would read Guid.Empty for all three, making Android
    /// and iOS equal to Unknown.
    /// </summary>
    private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");
    private static readonly Guid _guid_Android = new Guid("AC5ECA29-A97D-4AD9-909E-837945EF04AB");
    private static readonly Guid _guid_iOS = new Guid("39CFA97B-2464-4FC7-AF37-26139E917D21");

    /// <summary>
    /// Replaced by the static constructor, which runs after all field initialisers, so Android and
    /// iOS are already set when added.
    /// </summary>
    private static List<OperatingSystemTypeGuid> _guids = new List<OperatingSystemTypeGuid>();

    public static readonly OperatingSystemTypeGuid Unknown = new OperatingSystemTypeGuid(OperatingSystemTypeEnum.Unknown);
    public static readonly OperatingSystemTypeGuid Android = new OperatingSystemTypeGuid(OperatingSystemTypeEnum.Android);
    public static readonly OperatingSystemTypeGuid iOS = new OperatingSystemTypeGuid(OperatingSystemTypeEnum.iOS);

    /// <summary>
    /// Returns a copy, so callers cannot change the shared list; Unknown is not included.
    /// </summary>
    public static List<OperatingSystemTypeGuid> Guids => new List<OperatingSystemTypeGuid>(_guids);

    static OperatingSystemTypeGuid()
    {
        _guids = new List<OperatingSystemTypeGuid>();

        _guids.Add(Android);
        _guids.Add(iOS);
    }

    /// <summary>
    /// Keeps any guid unchecked; an unlisted guid maps to the Unknown enum yet is not == Unknown.
    /// </summary>
    public OperatingSystemTypeGuid(Guid guid)
    {
        _guid = guid;
    }

    public OperatingSystemTypeGuid(OperatingSystemTypeEnum enumValue)
    {
        _guid = Map(enumValue);
    }

    /// <summary>
    /// Goes through Parse, so this and the implicit string conversion never throw: null or
    /// unrecognised text gives Unknown.
    /// </summary>
    public OperatingSystemTypeGuid(string stringValue)
    {
        _guid = Parse(stringValue).ToGuid();
    }

    public static OperatingSystemTypeGuid FromShortId(string shortId)
    {
        return new OperatingSystemTypeGuid(shortId.FromShortId());
    }

    public static implicit operator OperatingSystemTypeGuid(string guidString)
    {
        return new OperatingSystemTypeGuid(guidString);
    }

    /// <summary>
    /// Null stays null; any other value goes through Map, so unlisted guids become Unknown.
    /// </summary>
    public static implicit operator OperatingSystemTypeEnum?(OperatingSystemTypeGuid? operatingSystemTypeGuid)
    {
        if (!operatingSystemTypeGuid.HasValue)
            return null;

        return Map(operatingSystemTypeGuid.Value._guid);
    }

    public static implicit operator OperatingSystemTypeEnum(OperatingSystemTypeGuid operatingSystemTypeGuid)
    {
        return Map(operatingSystemTypeGuid._guid);
    }

    /// <summary>
    /// strongly type equals operator
    /// </summary>
    public static bool operator ==(OperatingSystemTypeGuid value1, OperatingSystemTypeGuid value2)
    {
        return value1._guid == value2._guid;
    }

    /// <summary>
    /// strongly type not equals operator
    /// </summary>
    public static bool operator !=(OperatingSystemTypeGuid value1, OperatingSystemTypeGuid value2)
    {
        return value1._guid != value2._guid;
    }


    /// <summary>
    /// Takes in equality for OperatingSystemTypeGuid
    /// </summary>
    public bool Equals(OperatingSystemTypeGuid other)
    {
        return _guid.Equals(other._guid);
    }

    /// <summary>
    /// Takes in equality for objects
    /// takes in casting of Guids as well. 
    /// </summary>
    public override bool Equals(object obj)
    {
        // A boxed Guid with the same value also counts as equal.
        if (obj == null)
            return false;
        if (obj is Guid)
        {
            var guid = (Guid) obj;
            return guid == this._guid;
        }

        if (obj.GetType() != this.GetType())
            return false;
        return Equals((OperatingSystemTypeGuid) obj);
    }

    /// <summary>
    /// Gets the hash code from the guid.
    /// </summary>
    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Accepts only guid text, unlike Parse, and stores it without mapping; on failure the value is
    /// kept and false returned.
    /// </summary>
    public bool Bind(string value)
    {
        if (Guid.TryParse(value, out var newValue))
        {
            _guid = newValue;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gets the guid string
    /// </summary>
    public override string ToString()
    {
        return _guid.ToString();
    }

    public string ToString(string format)
    {
        return _guid.ToString(format);
    }

    /// <summary>
    /// Converts to guid value.
    /// </summary>
    public Guid ToGuid()
    {
        return _guid;
    }

    /// <summary>
    /// Converts into its equivalently matched long, for converting to db-specific primitive types.
    /// </summary>
    public long? ToLong()
    {
        // Always has a value; Unknown and unlisted guids give 0, Android 1, iOS 2.
        return (long)ToEnum();
    }

    /// <summary>
    /// Converts into its equivalently matched int value, for converting to db-specific primitive types.
    /// </summary>
    public int ToInt()
    {
        // Map only yields 0, 1 or 2, so the cast to int never loses data.
        return (int)((long)ToEnum());
    }

    /// <summary>
    /// Converts into its enum equivalent value.
    /// </summary>
    public OperatingSystemTypeEnum ToEnum()
    {
        return Map(_guid);
    }

    public static OperatingSystemTypeGuid ParseExact(string input, string format)
    {
        return new OperatingSystemTypeGuid(Guid.ParseExact(input, format));
    }

    /// <summary>
    /// Unlike Parse, an unlisted guid is kept as is rather than replaced by Unknown; failure sets
    /// result to Unknown.
    /// </summary>
    public static bool TryParse(string input, out OperatingSystemTypeGuid result)
    {
        if (!Guid.TryParse(input, out var value))
        {
            result = Unknown;
            return false;
        }

        result = new OperatingSystemTypeGuid(value);
        return true;
    }


    public static bool TryParseExact(string input, string format, out OperatingSystemTypeGuid result)
    {
        if (!Guid.TryParseExact(input, format, out var value))
        {
            result = Unknown;
            return false;
        }

        result = new OperatingSystemTypeGuid(value);
        return true;
    }

    /// <summary>
    /// Converts from an integer to a OperatingSystemType.
    /// </summary>
    /// <returns>A OperatingSystemType for the integer</returns>
    public static OperatingSystemTypeGuid ToGuid(long value)
    {
        // Numbers outside 0 to 2 become Unknown, e.g. 7 gives Unknown and 2 gives iOS.
        return ((OperatingSystemTypeEnum)value).ToGuid();
    }

    /// <summary>
    /// Converts from an integer to a OperatingSystemType.
    /// </summary>
    /// <returns>A OperatingSystemType for the integer</returns>
    public static OperatingSystemTypeGuid ToGuid(int value)
    {
        return ((OperatingSystemTypeEnum)value).ToGuid();
    }

    /// <summary>
    /// Converts into its equivalently matched ShortId, for url-representation.
    /// </summary>
    public string ToShortId()
    {
        return _guid.ToShortId();
    }

    /// <summary>
    /// Converts from a long (db-specific) to a OperatingSystemType. Returns null if the value is null.
    /// </summary>
    /// <returns>A OperatingSystemType or null</returns>
    public static OperatingSystemTypeGuid? ToGuid(long? value)
    {
        // Null in, null out; other numbers behave as in ToGuid(long).
        if (!value.HasValue)
            return null;
        return ((OperatingSystemTypeEnum) value.Value).ToGuid();
    }

    /// <summary>
    /// Converts from an integer (db-specific) to a OperatingSystemType. Returns null if the value is null.
    /// </summary>
    /// <returns>A OperatingSystemType or null</returns>
    public static OperatingSystemTypeGuid? ToGuid(int? value)
    {
        if (!value.HasValue)
            return null;
        return ((OperatingSystemTypeEnum)value.Value).ToGuid();
    }

    /// <summary>
    /// Converts from an integer to a OperatingSystemTypeEnum.
    /// </summary>
    /// <returns>A OperatingSystemTypeEnum for the integer</returns>
    public static OperatingSystemTypeEnum ToEnum(long value)
    {
        // Plain cast with no check: 7 yields (OperatingSystemTypeEnum)7, not Unknown.
        return (OperatingSystemTypeEnum) value;
    }

    /// <summary>
    /// Converts from an integer to a OperatingSystemTypeEnum.
    /// </summary>
    /// <returns>A OperatingSystemTypeEnum for the integer</returns>
    public static OperatingSystemTypeEnum ToEnum(int value)
    {
        return (OperatingSystemTypeEnum)value;
    }
    
    /// <summary>
    /// Converts from a long (db-specific) to a OperatingSystemTypeEnum. Returns null if the value is null.
    /// </summary>
    /// <returns>A OperatingSystemTypeEnum or null</returns>
    public static OperatingSystemTypeEnum? ToEnum(long? value)
    {
        if (!value.HasValue)
            return null;
        return (OperatingSystemTypeEnum) value.Value;
    }

    /// <summary>
    /// Converts from a nullable to a OperatingSystemTypeEnum
    /// </summary>
    /// <returns>A OperatingSystemTypeEnum</returns>
    public static OperatingSystemTypeEnum? ToEnum(int? value)
    {
        if (!value.HasValue)
            return null;
        return (OperatingSystemTypeEnum) value.Value;
    }
    
    /// <summary>
    /// Converts a string value to a OperatingSystemTypeGuid.
    /// </summary>
    public static OperatingSystemTypeGuid Parse(string value)
    {
        // Tries guid text, then a number, then a name ignoring case; a guid string is never read
        // as a number. E.g. "2" and "ios" both give iOS, "-1" gives Unknown.
        if (Guid.TryParse(value, out var guid))
        {
            if (guid == Unknown.ToGuid())
                return Unknown;
            if (guid == Android.ToGuid())
                return Android;
            if (guid == iOS.ToGuid())
                return iOS;
            // Unlisted guids become the Unknown instance here, unlike the Guid constructor, Bind
            // and TryParse.
            return Unknown;
        }
        
        if (long.TryParse(value, out var longResult))
        {
            if (longResult == 0L)
                return Unknown;
            if (longResult == 1L)
                return Android;
            if (longResult == 2L)
                return iOS;
            return Unknown;
        }
        
        if (string.Compare(value,"Unknown", StringComparison.OrdinalIgnoreCase) == 0)
            return Unknown;
        if (string.Compare(value,"Android", StringComparison.OrdinalIgnoreCase) == 0)
            return Android;
        if (string.Compare(value,"iOS", StringComparison.OrdinalIgnoreCase) == 0)
            return iOS;
        return Unknown;
    }
    
    /// <summary>
    /// Maps the strongly typed Guid to OperatingSystemTypeEnum. 
    /// </summary>
    private static OperatingSystemTypeEnum Map(Guid guidValue)
    {
        if (guidValue ==  _guid_Unknown)
            return OperatingSystemTypeEnum.Unknown;
        if (guidValue == _guid_Android)
            return OperatingSystemTypeEnum.Android;
        if (guidValue == _guid_iOS)
            return OperatingSystemTypeEnum.iOS;
        // Any unlisted guid, including one from FromShortId or Bind, maps to Unknown.
        return OperatingSystemTypeEnum.Unknown;
    }

    /// <summary>
    /// Maps the strongly typed OperatingSystemTypeEnum to Guid
    /// </summary>
    private static Guid Map(OperatingSystemTypeEnum operatingSystemTypeEnum)
    {
        if (operatingSystemTypeEnum == OperatingSystemTypeEnum.Unknown)
            return _guid_Unknown;
        if (operatingSystemTypeEnum == OperatingSystemTypeEnum.Android)
            return _guid_Android;
        if (operatingSystemTypeEnum == OperatingSystemTypeEnum.iOS)
            return _guid_iOS;
        // Undefined enum values, such as a cast 7, map to the Unknown guid.
        return _guid_Unknown;
    }
    
    /// <summary>
    /// Converts all strongly-typed enumeration values to a List.  Useful for population dropdown values.
    /// </summary>
    public static List<OperatingSystemTypeEnum> ToList()
    {
        // Unknown is left out, as in Guids and the dictionaries.
        var list = new List<OperatingSystemTypeEnum>();
        list.Add(OperatingSystemTypeEnum.Android);
        list.Add(OperatingSystemTypeEnum.iOS);
        return list;
    }

    /// <summary>
    /// Converts all strongly-typed enumeration values to a Dictionary.
    /// </summary>
    public static Dictionary<OperatingSystemTypeGuid, string> ToDictionary(IOperatingSystemTypeLocaliser localisationRepository)
    {
        var dictionary = new Dictionary<OperatingSystemTypeGuid, string>();
        // Unknown has no entry, so looking it up throws KeyNotFoundException.
        dictionary[Android] = localisationRepository.Mobile_Enumeration_OperatingSystemType_Android;
        dictionary[iOS] = localisationRepository.Mobile_Enumeration_OperatingSystemType_iOS;
        return dictionary;
    }

    /// <summary>
    /// Converts all strongly-typed enumeration values to a Dictionary whose strings are stringed from the enumeration.
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary(IOperatingSystemTypeLocaliser localisationRepository)
    {
        var dictionary = new Dictionary<string, string>();
        // Keys are Guid.ToString() text, lowercase with hyphens, not the OS names.
        dictionary[Android.ToString()] = localisationRepository.Mobile_Enumeration_OperatingSystemType_Android;
        dictionary[iOS.ToString()] = localisationRepository.Mobile_Enumeration_OperatingSystemType_iOS;
        return dictionary;
    }
    
    /// <summary>
    /// Returns the description for the enumeration. 
    /// </summary>
    public static string GetDescription(long value, IOperatingSystemTypeLocaliser localisationRepository)
    {
        // A number with no defined member, e.g. 5, gives an empty string.
        return ((OperatingSystemTypeEnum)value).GetDescription(localisationRepository);
    }

    /// <summary>
    /// Returns the description for the enumeration. 
    /// </summary>
    public static string GetDescription(int value, IOperatingSystemTypeLocaliser localisationRepository)
    {
        return ((OperatingSystemTypeEnum)value).GetDescription(localisationRepository);
    }
}

public static class OperatingSystemTypeExtensions
{
    /// <summary>
    /// Returns the internationalized description for the guid
    /// </summary>
    public static string GetDescription(this OperatingSystemTypeGuid? guid, IOperatingSystemTypeLocaliser localisationRepository)
    {
        // Null gives an empty string rather than the Unknown text.
        if (!guid.HasValue)
            return "";
        return guid.Value.GetDescription(localisationRepository);
    }
    
    /// <summary>
    /// Returns the internationalized description for the guid
    /// </summary>
    public static string GetDescription(this OperatingSystemTypeGuid guid, IOperatingSystemTypeLocaliser localisationRepository)
    {
        // Compares the raw guid, so an unlisted guid gets an empty string, not the Unknown text.
        if (guid ==  OperatingSystemTypeGuid.Unknown)
            return localisationRepository.Mobile_Enumeration_OperatingSystemType_Unknown;
        if (guid == OperatingSystemTypeGuid.Android)
            return localisationRepository.Mobile_Enumeration_OperatingSystemType_Android;
        if (guid == OperatingSystemTypeGuid.iOS)
            return localisationRepository.Mobile_Enumeration_OperatingSystemType_iOS;
        return ""; 
    }
    
    /// <summary>
    /// Returns the internationalized description for the enumeration
    /// </summary>
    public static string GetDescription(this OperatingSystemTypeEnum? type, IOperatingSystemTypeLocaliser localisationRepository)
    {
        if (!type.HasValue)
            return "";
        return type.Value.GetDescription(localisationRepository);
    }
    
    /// <summary>
    /// Returns the internationalized description for the enumeration
    /// </summary>
    public static string GetDescription(this OperatingSystemTypeEnum type, IOperatingSystemTypeLocaliser localisationRepository)
    {
        // Undefined values get an empty string, while ToGuid maps them to Unknown.
        if (type == OperatingSystemTypeEnum.Unknown)
            return localisationRepository.Mobile_Enumeration_OperatingSystemType_Unknown;
        if (type == OperatingSystemTypeEnum.Android)
            return localisationRepository.Mobile_Enumeration_OperatingSystemType_Android;
        if (type == OperatingSystemTypeEnum.iOS)
            return localisationRepository.Mobile_Enumeration_OperatingSystemType_iOS;
        return "";
    }
    
    /// <summary>
    /// Converts from a OperatingSystemTypeEnum to a OperatingSystemType
    /// </summary>
    /// <returns>A OperatingSystemType guid</returns>
    public static OperatingSystemTypeGuid ToGuid(this OperatingSystemTypeEnum type)
    {
        // Undefined values fall back to the Unknown instance.
        if (type == OperatingSystemTypeEnum.Unknown)
            return OperatingSystemTypeGuid.Unknown;
        if (type == OperatingSystemTypeEnum.Android)
            return OperatingSystemTypeGuid.Android;
        if (type == OperatingSystemTypeEnum.iOS)
            return OperatingSystemTypeGuid.iOS;
        return OperatingSystemTypeGuid.Unknown;
    }
    
    /// <summary>
    /// Converts from a OperatingSystemTypeEnum? to a OperatingSystemTypeGuid?
    /// </summary>
    /// <returns>A OperatingSystemTypeGuid</returns>
    public static OperatingSystemTypeGuid? ToGuid(this OperatingSystemTypeEnum? type)
    {
        if (!type.HasValue)
            return null;
        return type.Value.ToGuid();
    }
}

/// <summary>
/// Backed by long; 0, 1 and 2 are the numbers ToLong, ToInt and the numeric Parse path use.
/// </summary>
public enum OperatingSystemTypeEnum : long
{
    Unknown = 0,
    Android = 1,
    iOS = 2
}
