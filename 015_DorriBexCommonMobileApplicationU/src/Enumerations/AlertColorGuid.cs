/*
 * Gives each alert colour a fixed GUID identity and converts it to and from the colour enum,
 * integer codes, names and localised labels. The struct wraps one Guid; the two private Map
 * overloads translate between that Guid and AlertColorEnum, and the other conversions route
 * through them or through the ToGuid extension. Static field initializers create the GUID
 * constants and the registry list, then the static constructor builds Unknown, Blue, Green and Red
 * and registers the three real colours. Unrecognized GUIDs survive construction from a Guid but
 * read back as Unknown through the enum conversions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations;

/// <summary>
/// Component-model and Json.NET conversion of this type go through the generic GUID-typed
/// converters.
/// </summary>
[TypeConverter(typeof(GuidTypedTypeConverter<AlertColorGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<AlertColorGuid>))]
public struct AlertColorGuid : IGuidTyped
{
    /// <summary>
    /// This is the only instance state, and only the constructors and Bind change it. A
    /// default(AlertColorGuid) holds Guid.Empty.
    /// </summary>
    private Guid _guid;

    /// <summary>
    /// Each read returns a new copy, so callers cannot change the registry. It holds Blue, Green
    /// and Red but not Unknown.
    /// </summary>
    public static List<AlertColorGuid> Guids => new List<AlertColorGuid>(_guids);
    public static readonly AlertColorGuid Unknown;
    public static readonly AlertColorGuid Blue;
    public static readonly AlertColorGuid Green;
    public static readonly AlertColorGuid Red;

    /// <summary>
    /// Static field initializers run before the static constructor body, so this list exists when
    /// the constructor adds to it.
    /// </summary>
    private static List<AlertColorGuid> _guids = new List<AlertColorGuid>();

    /// <summary>
    /// These constants are initialized before the static constructor runs, so Map(AlertColorEnum)
    /// can already return them while building the named instances.
    /// </summary>
    private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");
    private static readonly Guid _guid_Blue = new Guid("B6A01B78-996C-4DD5-93D1-BA0EE064DF78");
    private static readonly Guid _guid_Green = new Guid("09201A5C-B9BF-4A29-B7F1-D780A0A84ACA");
    private static readonly Guid _guid_Red = new Guid("408B14E1-C6E8-44F6-9F7F-0F379635C225");

    /// <summary>
    /// The named instances are built from enum values through Map, so each one holds the matching
    /// GUID constant.
    /// </summary>
    static AlertColorGuid()
    {
        Unknown = new AlertColorGuid(AlertColorEnum.Unknown);
        Blue = new AlertColorGuid(AlertColorEnum.Blue);
        Green = new AlertColorGuid(AlertColorEnum.Green);
        Red = new AlertColorGuid(AlertColorEnum.Red);

        _guids.Add(Blue);
        _guids.Add(Green);
        _guids.Add(Red);
    }

    /// <summary>
    /// The Guid is kept as given, even if it matches no colour, whereas the string constructor
    /// turns such input into Unknown.
    /// </summary>
    public AlertColorGuid(Guid guid)
    {
        _guid = guid;
    }

    public AlertColorGuid(AlertColorEnum enumValue)
    {
        _guid = Map(enumValue);
    }

    /// <summary>
    /// This goes through Parse, which never throws. Text that is unparsable or unrecognized yields
    /// Unknown's GUID.
    /// </summary>
    public AlertColorGuid(string stringValue)
    {
        _guid = AlertColorGuid.Parse(stringValue).ToGuid();
    }

    public static AlertColorGuid FromShortId(string shortId) => new AlertColorGuid(shortId.FromShortId());

    public static implicit operator AlertColorGuid(string guidString) => new AlertColorGuid(guidString);

    /// <summary>
    /// A null nullable stays null, and any other value maps through Map(Guid).
    /// </summary>
    public static implicit operator AlertColorEnum?(AlertColorGuid? alertColorGuid)
    {
        return alertColorGuid == null ? (AlertColorEnum?)null : Map(alertColorGuid.Value._guid);
    }

    public static implicit operator AlertColorEnum(AlertColorGuid alertColorGuid)
    {
        return Map(alertColorGuid._guid);
    }

    public static bool operator ==(AlertColorGuid value1, AlertColorGuid value2) => value1._guid == value2._guid;
    public static bool operator !=(AlertColorGuid value1, AlertColorGuid value2) => value1._guid != value2._guid;

    /// <summary>
    /// A boxed raw Guid with the same value counts as equal. Any other type that is not
    /// AlertColorGuid is unequal.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj == null)
            return false;
        if (obj is Guid guid)
            return guid == _guid;
        if (obj.GetType() != this.GetType())
            return false;
        return Equals((AlertColorGuid) obj);
    }

    public bool Equals(AlertColorGuid other) => _guid.Equals(other._guid);

    public override int GetHashCode() => _guid.GetHashCode();

    /// <summary>
    /// On unparsable text this returns false and leaves the old GUID in place. Because this is a
    /// struct, calling it on a copy changes only that copy.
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

    public override string ToString() => _guid.ToString();
    public string ToString(string format) => _guid.ToString(format);
    public Guid ToGuid() => _guid;
    /// <summary>
    /// Both the long and the int form go through ToEnum, so an unrecognized GUID gives Unknown's
    /// numeric value.
    /// </summary>
    public long? ToLong() => (long?) this.ToEnum();
    public int ToInt() => (int) (long) this.ToEnum();
    public AlertColorEnum ToEnum() => Map(_guid);

    public static AlertColorGuid ParseExact(string input, string format) => new AlertColorGuid(Guid.ParseExact(input, format));

    /// <summary>
    /// Only GUID syntax is accepted here, not numbers or names, and a syntactically valid but
    /// unrecognized GUID is kept as is. On failure the result is Unknown.
    /// </summary>
    public static bool TryParse(string input, out AlertColorGuid result)
    {
        if (!Guid.TryParse(input, out var guid))
        {
            result = AlertColorGuid.Unknown;
            return false;
        }
        result = new AlertColorGuid(guid);
        return true;
    }

    public static bool TryParseExact(string input, string format, out AlertColorGuid result)
    {
        if (!Guid.TryParseExact(input, format, out var guid))
        {
            result = AlertColorGuid.Unknown;
            return false;
        }
        result = new AlertColorGuid(guid);
        return true;
    }

    /// <summary>
    /// The number is cast to the enum and then passed to the ToGuid extension, so a number with no
    /// matching member yields Unknown.
    /// </summary>
    public static AlertColorGuid ToGuid(long value) => ((AlertColorEnum) value).ToGuid();
    public static AlertColorGuid ToGuid(int value) => ((AlertColorEnum) (long) value).ToGuid();
    public string ToShortId() => _guid.ToShortId();
    public static AlertColorGuid? ToGuid(long? value) => value.HasValue ? ((AlertColorEnum) value).ToGuid() : (AlertColorGuid?) null;
    public static AlertColorGuid? ToGuid(int? value) => value.HasValue ? ((AlertColorEnum) (long) value).ToGuid() : (AlertColorGuid?) null;
    /// <summary>
    /// These casts are unchecked: an undefined number becomes an enum value with no named member.
    /// </summary>
    public static AlertColorEnum ToEnum(long value) => (AlertColorEnum) value;
    public static AlertColorEnum ToEnum(int value) => (AlertColorEnum) (long) value;
    public static AlertColorEnum? ToEnum(long? value) => value.HasValue ? (AlertColorEnum) value.Value : (AlertColorEnum?) null;
    public static AlertColorEnum? ToEnum(int? value) => value.HasValue ? (AlertColorEnum) (long) value.Value : (AlertColorEnum?) null;

    /// <summary>
    /// Input is tried as GUID text first, then as an integer, then as a member name, and anything
    /// else yields Unknown. For example, "2" gives Green, "red" gives Red and "7" gives Unknown.
    /// </summary>
    public static AlertColorGuid Parse(string value)
    {
        if (Guid.TryParse(value, out var guid))
        {
            if (guid == AlertColorGuid.Unknown.ToGuid())
                return AlertColorGuid.Unknown;
            else if (guid == AlertColorGuid.Blue.ToGuid())
                return AlertColorGuid.Blue;
            else if (guid == AlertColorGuid.Green.ToGuid())
                return AlertColorGuid.Green;
            else if (guid == AlertColorGuid.Red.ToGuid())
                return AlertColorGuid.Red;
            else
                return AlertColorGuid.Unknown;
        }
        // The integer codes are fixed here: 0 is Unknown, 1 is Blue, 2 is Green and 3 is Red. Any
        // other number gives Unknown.
        if (long.TryParse(value, out var longValue))
        {
            if (longValue == 0)
                return AlertColorGuid.Unknown;
            else if (longValue == 1)
                return AlertColorGuid.Blue;
            else if (longValue == 2)
                return AlertColorGuid.Green;
            else if (longValue == 3)
                return AlertColorGuid.Red;
            else
                return AlertColorGuid.Unknown;
        }

        // Names are compared ordinally and ignoring case, so "GREEN" matches Green.
        if (String.Compare(value, nameof(AlertColorGuid.Unknown), StringComparison.OrdinalIgnoreCase) == 0)
            return AlertColorGuid.Unknown;
        if (String.Compare(value, nameof(AlertColorGuid.Blue), StringComparison.OrdinalIgnoreCase) == 0)
            return AlertColorGuid.Blue;
        if (String.Compare(value, nameof(AlertColorGuid.Green), StringComparison.OrdinalIgnoreCase) == 0)
            return AlertColorGuid.Green;
        if (String.Compare(value, nameof(AlertColorGuid.Red), StringComparison.OrdinalIgnoreCase) == 0)
            return AlertColorGuid.Red;

        return AlertColorGuid.Unknown;
    }

    /// <summary>
    /// Any GUID that matches none of the constants maps to AlertColorEnum.Unknown.
    /// </summary>
    private static AlertColorEnum Map(Guid guidValue)
    {
        if (guidValue == _guid_Unknown)
            return AlertColorEnum.Unknown;
        if (guidValue == _guid_Blue)
            return AlertColorEnum.Blue;
        if (guidValue == _guid_Green)
            return AlertColorEnum.Green;
        if (guidValue == _guid_Red)
            return AlertColorEnum.Red;
        return AlertColorEnum.Unknown;
    }

    /// <summary>
    /// An undefined enum value falls through to Unknown's GUID.
    /// </summary>
    private static Guid Map(AlertColorEnum alertColorEnum)
    {
        if ((long)alertColorEnum == 0)
            return _guid_Unknown;
        if (alertColorEnum == AlertColorEnum.Blue)
            return _guid_Blue;
        if (alertColorEnum == AlertColorEnum.Green)
            return _guid_Green;
        if (alertColorEnum == AlertColorEnum.Red)
            return _guid_Red;
        return _guid_Unknown;
    }

    /// <summary>
    /// Unknown is excluded, and the order matches the Guids registry.
    /// </summary>
    public static List<AlertColorEnum> ToList()
    {
        return new List<AlertColorEnum>
        {
            AlertColorEnum.Blue,
            AlertColorEnum.Green,
            AlertColorEnum.Red,
        };
    }

    /// <summary>
    /// The localiser is read once per entry at call time, and Unknown gets no entry.
    /// </summary>
    public static Dictionary<AlertColorGuid, string> ToDictionary(IAlertColorLocaliser localisationRepository)
    {
        return new Dictionary<AlertColorGuid, string>
        {
            {AlertColorGuid.Blue,localisationRepository.Mobile_Enumeration_AlertColor_Blue},
            {AlertColorGuid.Green,localisationRepository.Mobile_Enumeration_AlertColor_Green},
            {AlertColorGuid.Red,localisationRepository.Mobile_Enumeration_AlertColor_Red},
        };
    }

    /// <summary>
    /// The keys use ToString(), which is the Guid's default format, so they match what ToString
    /// returns for each instance.
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary(IAlertColorLocaliser localisationRepository)
    {
        return new Dictionary<string, string>
        {
            {AlertColorGuid.Blue.ToString(),localisationRepository.Mobile_Enumeration_AlertColor_Blue},
            {AlertColorGuid.Green.ToString(),localisationRepository.Mobile_Enumeration_AlertColor_Green},
            {AlertColorGuid.Red.ToString(),localisationRepository.Mobile_Enumeration_AlertColor_Red},
        };
    }

    public static string GetDescription(long value, IAlertColorLocaliser localisationRepository) => ((AlertColorEnum) value).GetDescription(localisationRepository);

    public static string GetDescription(int value, IAlertColorLocaliser localisationRepository) => ((AlertColorEnum) (long) value).GetDescription(localisationRepository);
}

public static class AlertColorExtensions
{
    /// <summary>
    /// A null value gives an empty string, and the localiser is not consulted.
    /// </summary>
    public static string GetDescription(this AlertColorGuid? guid, IAlertColorLocaliser localisationRepository)
    {
        if (!guid.HasValue)
            return "";
        return GetDescription(guid.Value, localisationRepository);
    }

    /// <summary>
    /// This compares the raw GUID, so an unrecognized GUID, which ToEnum would report as Unknown,
    /// gets "" here rather than the Unknown label.
    /// </summary>
    public static string GetDescription(this AlertColorGuid guid, IAlertColorLocaliser localisationRepository)
    {
        if (guid == AlertColorGuid.Unknown)
            return localisationRepository.Mobile_Enumeration_AlertColor_Unknown;
        if (guid == AlertColorGuid.Blue)
            return localisationRepository.Mobile_Enumeration_AlertColor_Blue;
        if (guid == AlertColorGuid.Green)
            return localisationRepository.Mobile_Enumeration_AlertColor_Green;
        if (guid == AlertColorGuid.Red)
            return localisationRepository.Mobile_Enumeration_AlertColor_Red;
        return "";
    }

    public static string GetDescription(this AlertColorEnum? type, IAlertColorLocaliser localisationRepository)
    {
        if (type == null)
            return "";
        return GetDescription(type.Value, localisationRepository);
    }

    /// <summary>
    /// An undefined enum value gets an empty string.
    /// </summary>
    public static string GetDescription(this AlertColorEnum type, IAlertColorLocaliser localisationRepository)
    {
        if ((long)type == 0)
            return localisationRepository.Mobile_Enumeration_AlertColor_Unknown;
        if (type == AlertColorEnum.Blue)
            return localisationRepository.Mobile_Enumeration_AlertColor_Blue;
        if (type == AlertColorEnum.Green)
            return localisationRepository.Mobile_Enumeration_AlertColor_Green;
        if (type == AlertColorEnum.Red)
            return localisationRepository.Mobile_Enumeration_AlertColor_Red;
        return "";
    }

    /// <summary>
    /// Undefined enum values yield Unknown, in the same way as Map(AlertColorEnum).
    /// </summary>
    public static AlertColorGuid ToGuid(this AlertColorEnum type)
    {
        if ((long)type == 0)
            return AlertColorGuid.Unknown;
        if (type == AlertColorEnum.Blue)
            return AlertColorGuid.Blue;
        if (type == AlertColorEnum.Green)
            return AlertColorGuid.Green;
        if (type == AlertColorEnum.Red)
            return AlertColorGuid.Red;
        return AlertColorGuid.Unknown;
    }

    public static AlertColorGuid? ToGuid(this AlertColorEnum? type)
    {
        if (type == null)
            return null;
        return type.Value.ToGuid();
    }
}
