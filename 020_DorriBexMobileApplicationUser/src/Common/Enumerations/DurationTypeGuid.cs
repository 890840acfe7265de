/*
 * Maps each duration type (hours, minutes, days) to a fixed GUID and back. It also converts from
 * int, long, strings and nullable forms, and to localised labels. Each overload passes its work to
 * GetGuid(DurationTypeEnum), GetEnum(Guid) or GetDescription(DurationTypeEnum), and a null input
 * comes back as null or as an empty string. The static constructor sets the three GUIDs once and
 * gathers them into a shared list. Unknown values fall back to Guid.Empty, Hours or an empty
 * string, depending on the direction of the conversion.
 */
using System;
using System.Collections.Generic;

using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Enumerations;

public static class DurationTypeGuid
{
    /// <summary>
    /// The field initializer runs first, then the static constructor replaces this list with one
    /// holding Hours, Minutes and Days in that order.
    /// </summary>
    private static List<Guid> _guids = new();

    /// <summary>
    /// Assigned only in the static constructor, which runs before any static member is first used,
    /// so these are never read unset.
    /// </summary>
    public static readonly Guid Hours;
    public static readonly Guid Minutes;
    public static readonly Guid Days;

    /// <summary>
    /// Casts the number straight to the enum, so a value outside the defined members reaches the
    /// default case of GetGuid and yields Guid.Empty.
    /// </summary>
    public static Guid GetGuid(long value) => GetGuid((DurationTypeEnum)value);

    public static Guid GetGuid(int value) => GetGuid((DurationTypeEnum)value);

    public static Guid? GetGuid(long? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        return GetGuid((DurationTypeEnum)value.Value);
    }

    public static Guid? GetGuid(int? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        return GetGuid((DurationTypeEnum)value.Value);
    }

    /// <summary>
    /// A value that matches no case returns Guid.Empty, which GetEnum later reads back as Hours.
    /// </summary>
    public static Guid GetGuid(DurationTypeEnum type) {
        switch (type) {
            case DurationTypeEnum.Hours: return Hours;
            case DurationTypeEnum.Minutes: return Minutes;
            case DurationTypeEnum.Days: return Days;
            default: return Guid.Empty;
        }
    }

    public static Guid? GetGuid(DurationTypeEnum? type)
    {
        if (!type.HasValue)
        {
            return null;
        }

        return GetGuid(type.Value);
    }

    public static long GetLong(Guid guid) => (long)GetEnum(guid);

    public static int GetInt(Guid guid) => (int)GetEnum(guid);

    public static long? GetLong(Guid? guid)
    {
        if (!guid.HasValue)
        {
            return null;
        }

        return (long)GetEnum(guid.Value);
    }

    public static int? GetInt(Guid? guid)
    {
        if (!guid.HasValue)
        {
            return null;
        }

        return (int)GetEnum(guid.Value);
    }

    public static DurationTypeEnum? GetEnum(Guid? guid)
    {
        if (!guid.HasValue)
        {
            return null;
        }

        return GetEnum(guid.Value);
    }

    /// <summary>
    /// Any other GUID, Guid.Empty included, falls back to Hours, so an undefined enum value taken
    /// through GetGuid and then GetEnum comes back as Hours.
    /// </summary>
    public static DurationTypeEnum GetEnum(Guid guid)
    {
        if (guid == Hours) return DurationTypeEnum.Hours;
        if (guid == Minutes) return DurationTypeEnum.Minutes;
        if (guid == Days) return DurationTypeEnum.Days;

        return DurationTypeEnum.Hours;
    }

    /// <summary>
    /// Matches the three names ignoring case. Failing that, a numeric string is cast to the enum as
    /// is, so "42" yields (DurationTypeEnum)42 even if no member has that value. Any other string,
    /// null included, gives Hours.
    /// </summary>
    public static DurationTypeEnum Parse(string value)
    {
        if (string.Compare(value, "Hours", StringComparison.OrdinalIgnoreCase) == 0) return DurationTypeEnum.Hours;
        if (string.Compare(value, "Minutes", StringComparison.OrdinalIgnoreCase) == 0) return DurationTypeEnum.Minutes;
        if (string.Compare(value, "Days", StringComparison.OrdinalIgnoreCase) == 0) return DurationTypeEnum.Days;

        if (long.TryParse(value, out var x))
        {
            return (DurationTypeEnum)x;
        }

        return DurationTypeEnum.Hours;
    }

    public static List<DurationTypeEnum> ToList() => new List<DurationTypeEnum> { DurationTypeEnum.Hours, DurationTypeEnum.Minutes, DurationTypeEnum.Days };

    /// <summary>
    /// Keys are the GUIDs themselves, and the labels are read from the localiser on each call.
    /// </summary>
    public static Dictionary<Guid, string> ToDictionary(IDurationTypeLocaliser localisationRepository) => new()
    {
        { Hours, localisationRepository.Mobile_Enumeration_DurationType_Hours },
        { Minutes, localisationRepository.Mobile_Enumeration_DurationType_Minutes },
        { Days, localisationRepository.Mobile_Enumeration_DurationType_Days }
    };

    /// <summary>
    /// Keys use Guid.ToString(), the lowercase hyphenated form, so an ordinal comparison will not
    /// match them against the uppercase literals in the static constructor.
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary(IDurationTypeLocaliser localisationRepository) => new()
    {
        { Hours.ToString(), localisationRepository.Mobile_Enumeration_DurationType_Hours },
        { Minutes.ToString(), localisationRepository.Mobile_Enumeration_DurationType_Minutes },
        { Days.ToString(), localisationRepository.Mobile_Enumeration_DurationType_Days }
    };

    /// <summary>
    /// An unknown GUID gives an empty string, unlike GetEnum, which falls back to Hours.
    /// </summary>
    public static string GetDescription(Guid guid, IDurationTypeLocaliser localisationRepository) {
        if (guid == Hours) return localisationRepository.Mobile_Enumeration_DurationType_Hours;
        if (guid == Minutes) return localisationRepository.Mobile_Enumeration_DurationType_Minutes;
        if (guid == Days) return localisationRepository.Mobile_Enumeration_DurationType_Days;

        return "";
    }

    public static string GetDescription(long value, IDurationTypeLocaliser localisationRepository) => GetDescription((DurationTypeEnum)value, localisationRepository);

    public static string GetDescription(int value, IDurationTypeLocaliser localisationRepository) => GetDescription((DurationTypeEnum)value, localisationRepository);

    public static string GetDescription(DurationTypeEnum? type, IDurationTypeLocaliser localisationRepository)
    {
        if (!type.HasValue)
        {
            return "";
        }

        return GetDescription(type.Value, localisationRepository);
    }

    /// <summary>
    /// Declared with this, so it can be called as type.GetDescription(localiser); an undefined
    /// value gives an empty string.
    /// </summary>
    public static string GetDescription(this DurationTypeEnum type, IDurationTypeLocaliser localisationRepository) {
        switch (type) {
            case DurationTypeEnum.Hours: return localisationRepository.Mobile_Enumeration_DurationType_Hours;
            case DurationTypeEnum.Minutes: return localisationRepository.Mobile_Enumeration_DurationType_Minutes;
            case DurationTypeEnum.Days: return localisationRepository.Mobile_Enumeration_DurationType_Days;
            default: return "";
        }
    }

    /// <summary>
    /// Returns the same list instance on every call, so a change made by one caller is seen by all
    /// later callers.
    /// </summary>
    public static List<Guid> Guids => _guids;

    static DurationTypeGuid()
    {
        _guids = new List<Guid>();

        Hours = new Guid("AED6760F-7864-45F5-8E22-56CAFE04D3EA");
        Minutes = new Guid("E8BC5BDD-D8AE-4633-8EDA-1E2C35ED8CFC");
        Days = new Guid("BD9A6DAB-10D5-4A9A-BC32-446389A7D3C0");

        _guids.Add(Hours);
        _guids.Add(Minutes);
        _guids.Add(Days);
    }
}
