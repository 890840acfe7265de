
/*
 * Maps each alarm type between three forms: an AlarmTypeEnum value, one fixed GUID per value, and
 * a localised text read from an IAlarmTypeLocaliser. The int, long and nullable overloads cast or
 * unwrap their input and then forward to the AlarmTypeEnum or Guid overloads. That makes the six
 * pairs in GetGuid(AlarmTypeEnum) and GetEnum(Guid) the mapping the other methods rely on.
 * Nullable overloads return null for null input. Unmatched input falls back to Guid.Empty,
 * AlarmTypeEnum.None or an empty string, depending on the method. Adding an alarm type means
 * adding its field and a branch to every if chain and collection builder here.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations;

public static class AlarmTypeGuid
{
    /// <summary>
    /// Filled once by the static constructor and handed out as the same instance through Guids.
    /// </summary>
    private static readonly List<Guid> _guids = new List<Guid>();

    public static readonly Guid None = new Guid("00000000-0000-0000-0000-000000000000");
    /// <summary>
    /// Each GUID is matched by exact value in GetEnum and GetDescription, so changing one makes any
    /// copy of the old value held elsewhere map back to AlarmTypeEnum.None.
    /// </summary>
    public static readonly Guid Minutes5 = new Guid("c31a819a-bf9b-4dc4-b08b-6f020ca139d9");
    public static readonly Guid Minutes10 = new Guid("177e4208-91ab-40df-a1da-123f328b7d73");
    public static readonly Guid Minutes15 = new Guid("b94a2f0c-dbbd-4a13-802b-806881d24137");
    public static readonly Guid Minutes30 = new Guid("2dd7513b-c4f6-42db-8fde-02b63f8a565b");
    public static readonly Guid Minutes60 = new Guid("c21f1a62-dada-4718-9da1-15e2493a0494");

    /// <summary>
    /// Runs after all static field initialisers, so the six GUID fields already hold their values
    /// when they are added. The list order matches the order ToList uses.
    /// </summary>
    static AlarmTypeGuid()
    {
        _guids.Add(None);
        _guids.Add(Minutes5);
        _guids.Add(Minutes10);
        _guids.Add(Minutes15);
        _guids.Add(Minutes30);
        _guids.Add(Minutes60);
    }

    public static Guid GetGuid(long value)
    {
        // The cast does not check the number against the defined members; an undefined value falls
        // through GetGuid(AlarmTypeEnum) to Guid.Empty.
        return GetGuid((AlarmTypeEnum)value);
    }

    public static Guid GetGuid(int value)
    {
        return GetGuid((AlarmTypeEnum)value);
    }

    public static Guid GetGuid(AlarmTypeEnum type)
    {
        if (type == AlarmTypeEnum.None)
        {
            return None;
        }

        if (type == AlarmTypeEnum.Minutes5)
        {
            return Minutes5;
        }

        if (type == AlarmTypeEnum.Minutes10)
        {
            return Minutes10;
        }

        if (type == AlarmTypeEnum.Minutes15)
        {
            return Minutes15;
        }

        if (type == AlarmTypeEnum.Minutes30)
        {
            return Minutes30;
        }

        if (type == AlarmTypeEnum.Minutes60)
        {
            return Minutes60;
        }

        // Reached for any value outside the six members, for example one produced by casting an
        // arbitrary number.
        return Guid.Empty;
    }

    public static long GetLong(Guid guid)
    {
        // An unknown GUID becomes AlarmTypeEnum.None before the cast, so the result is None's
        // numeric value rather than an error.
        return (long)GetEnum(guid);
    }

    public static int GetInt(Guid guid)
    {
        return (int)GetEnum(guid);
    }

    /// <summary>
    /// Null stays null; any other number is cast and mapped the same way as in GetGuid(long).
    /// </summary>
    public static Guid? GetGuid(long? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        return GetGuid((AlarmTypeEnum)value.Value);
    }

    public static Guid? GetGuid(int? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        return GetGuid((AlarmTypeEnum)value.Value);
    }

    public static Guid? GetGuid(AlarmTypeEnum? type)
    {
        if (!type.HasValue)
        {
            return null;
        }

        return GetGuid(type.Value);
    }

    /// <summary>
    /// Null stays null; other GUIDs follow GetLong(Guid), including the fallback of unknown GUIDs
    /// to None.
    /// </summary>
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

    public static AlarmTypeEnum? GetEnum(Guid? guid)
    {
        if (!guid.HasValue)
        {
            return null;
        }

        return GetEnum(guid.Value);
    }

    /// <summary>
    /// Unmatched GUIDs return AlarmTypeEnum.None, so from the result alone a caller cannot tell an
    /// unknown GUID from the None GUID.
    /// </summary>
    public static AlarmTypeEnum GetEnum(Guid guid)
    {
        if (guid == None)
        {
            return AlarmTypeEnum.None;
        }

        if (guid == Minutes5)
        {
            return AlarmTypeEnum.Minutes5;
        }

        if (guid == Minutes10)
        {
            return AlarmTypeEnum.Minutes10;
        }

        if (guid == Minutes15)
        {
            return AlarmTypeEnum.Minutes15;
        }

        if (guid == Minutes30)
        {
            return AlarmTypeEnum.Minutes30;
        }

        if (guid == Minutes60)
        {
            return AlarmTypeEnum.Minutes60;
        }

        return AlarmTypeEnum.None;
    }

    /// <summary>
    /// Matches the six member names without regard to case, so "minutes15" gives Minutes15. Failing
    /// that, a numeric string such as "15" is parsed as a long and cast directly, with no check
    /// that it is a defined member. Anything else, null included, returns AlarmTypeEnum.None.
    /// </summary>
    public static AlarmTypeEnum Parse(string value)
    {
        if (string.Compare(value, nameof(AlarmTypeEnum.None), StringComparison.OrdinalIgnoreCase) == 0)
        {
            return AlarmTypeEnum.None;
        }

        if (string.Compare(value, nameof(AlarmTypeEnum.Minutes5), StringComparison.OrdinalIgnoreCase) == 0)
        {
            return AlarmTypeEnum.Minutes5;
        }

        if (string.Compare(value, nameof(AlarmTypeEnum.Minutes10), StringComparison.OrdinalIgnoreCase) == 0)
        {
            return AlarmTypeEnum.Minutes10;
        }

        if (string.Compare(value, nameof(AlarmTypeEnum.Minutes15), StringComparison.OrdinalIgnoreCase) == 0)
        {
            return AlarmTypeEnum.Minutes15;
        }

        if (string.Compare(value, nameof(AlarmTypeEnum.Minutes30), StringComparison.OrdinalIgnoreCase) == 0)
        {
            return AlarmTypeEnum.Minutes30;
        }

        if (string.Compare(value, nameof(AlarmTypeEnum.Minutes60), StringComparison.OrdinalIgnoreCase) == 0)
        {
            return AlarmTypeEnum.Minutes60;
        }

        if (long.TryParse(value, out long result))
        {
            return (AlarmTypeEnum)result;
        }

        return AlarmTypeEnum.None;
    }

    /// <summary>
    /// Builds a new list on every call, so changes a caller makes to it do not affect later calls.
    /// </summary>
    public static List<AlarmTypeEnum> ToList()
    {
        List<AlarmTypeEnum> list = new List<AlarmTypeEnum>()
        {
            AlarmTypeEnum.None,
            AlarmTypeEnum.Minutes5,
            AlarmTypeEnum.Minutes10,
            AlarmTypeEnum.Minutes15,
            AlarmTypeEnum.Minutes30,
            AlarmTypeEnum.Minutes60
        };
        return list;
    }

    /// <summary>
    /// Reads all six localised strings on each call. For every key, the dictionary value is the
    /// same text that GetDescription(Guid) returns for that key.
    /// </summary>
    public static Dictionary<Guid, string> ToDictionary(IAlarmTypeLocaliser localisationRepository)
    {
        Dictionary<Guid, string> dictionary = new Dictionary<Guid, string>()
        {
            { None, localisationRepository.Mobile_Enumeration_AlarmType_None },
            { Minutes5, localisationRepository.Mobile_Enumeration_AlarmType_Minutes5 },
            { Minutes10, localisationRepository.Mobile_Enumeration_AlarmType_Minutes10 },
            { Minutes15, localisationRepository.Mobile_Enumeration_AlarmType_Minutes15 },
            { Minutes30, localisationRepository.Mobile_Enumeration_AlarmType_Minutes30 },
            { Minutes60, localisationRepository.Mobile_Enumeration_AlarmType_Minutes60 }
        };

        return dictionary;
    }

    /// <summary>
    /// Keys come from Guid.ToString() in its default format of lowercase hyphenated hex digits, so
    /// a lookup with an uppercase or braced GUID string finds nothing.
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary(IAlarmTypeLocaliser localisationRepository)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>()
        {
            { None.ToString(), localisationRepository.Mobile_Enumeration_AlarmType_None },
            { Minutes5.ToString(), localisationRepository.Mobile_Enumeration_AlarmType_Minutes5 },
            { Minutes10.ToString(), localisationRepository.Mobile_Enumeration_AlarmType_Minutes10 },
            { Minutes15.ToString(), localisationRepository.Mobile_Enumeration_AlarmType_Minutes15 },
            { Minutes30.ToString(), localisationRepository.Mobile_Enumeration_AlarmType_Minutes30 },
            { Minutes60.ToString(), localisationRepository.Mobile_Enumeration_AlarmType_Minutes60 }
        };

        return dictionary;
    }

    public static string GetDescription(Guid guid, IAlarmTypeLocaliser localisationRepository)
    {
        if (guid == None)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_None;
        }

        if (guid == Minutes5)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes5;
        }

        if (guid == Minutes10)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes10;
        }

        if (guid == Minutes15)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes15;
        }

        if (guid == Minutes30)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes30;
        }

        if (guid == Minutes60)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes60;
        }

        // Unknown GUIDs give an empty string here, whereas GetEnum maps them to None.
        return "";
    }

    public static string GetDescription(long value, IAlarmTypeLocaliser localisationRepository)
    {
        // The cast value resolves to the non-nullable AlarmTypeEnum overload below, so an
        // undefined number yields an empty string.
        return GetDescription((AlarmTypeEnum)value, localisationRepository);
    }

    public static string GetDescription(int value, IAlarmTypeLocaliser localisationRepository)
    {
        return GetDescription((AlarmTypeEnum)value, localisationRepository);
    }

    /// <summary>
    /// Null yields an empty string rather than None's text.
    /// </summary>
    public static string GetDescription(AlarmTypeEnum? type, IAlarmTypeLocaliser localisationRepository)
    {
        if (!type.HasValue)
        {
            return "";
        }

        return GetDescription(type.Value, localisationRepository);
    }

    /// <summary>
    /// Declared as an extension method, so it can also be called as type.GetDescription(localiser).
    /// </summary>
    public static string GetDescription(this AlarmTypeEnum type, IAlarmTypeLocaliser localisationRepository)
    {
        if (type == AlarmTypeEnum.None)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_None;
        }

        if (type == AlarmTypeEnum.Minutes5)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes5;
        }

        if (type == AlarmTypeEnum.Minutes10)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes10;
        }

        if (type == AlarmTypeEnum.Minutes15)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes15;
        }

        if (type == AlarmTypeEnum.Minutes30)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes30;
        }

        if (type == AlarmTypeEnum.Minutes60)
        {
            return localisationRepository.Mobile_Enumeration_AlarmType_Minutes60;
        }

        return "";
    }

    /// <summary>
    /// Returns the shared list itself, so a change any caller makes is seen by every later reader.
    /// </summary>
    public static List<Guid> Guids
    {
        get { return _guids; }
    }
}
