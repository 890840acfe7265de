/*
 * Gives localised labels for the site search type, whether it is held as its GUID-backed struct or
 * as its enum, and converts the enum form to the struct. The nullable overloads return an empty
 * string or null for null and otherwise call the non-nullable versions. The struct overload
 * compares through the struct's == operator, which looks only at the wrapped GUID.
 */
using DorriBex.Common.Mobile.Application.UserLib;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations;

public static class SiteSearchTypeExtensions
{
    public static string GetDescription(this SiteSearchTypeGuid? guid,
        ISiteSearchTypeLocaliser localisationRepository)
    {
        if (guid == null) return "";
        return GetDescription((SiteSearchTypeGuid) guid, localisationRepository);
    }

    /// <summary>
    /// A struct holding a GUID outside the five named values matches nothing and returns an empty
    /// string. It is not labelled as All here, even though the struct's own ToEnum maps such GUIDs
    /// to All.
    /// </summary>
    public static string GetDescription(this SiteSearchTypeGuid guid, ISiteSearchTypeLocaliser localisationRepository)
    {
        if (guid == SiteSearchTypeGuid.All) return localisationRepository.Mobile_Enumeration_SiteSearchType_All;
        if (guid == SiteSearchTypeGuid.OffStreet)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_OffStreet;
        if (guid == SiteSearchTypeGuid.OnStreet)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_OnStreet;
        if (guid == SiteSearchTypeGuid.Booking)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_Booking;
        if (guid == SiteSearchTypeGuid.Permit)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_Permit;
        return "";
    }

    public static string GetDescription(this SiteSearchTypeEnum? type,
        ISiteSearchTypeLocaliser localisationRepository)
    {
        if (type == null) return "";
        return GetDescription((SiteSearchTypeEnum) type, localisationRepository);
    }

    /// <summary>
    /// An enum value that is none of the five members also returns an empty string, not the All
    /// label.
    /// </summary>
    public static string GetDescription(this SiteSearchTypeEnum type, ISiteSearchTypeLocaliser localisationRepository)
    {
        if (type == SiteSearchTypeEnum.All) return localisationRepository.Mobile_Enumeration_SiteSearchType_All;
        if (type == SiteSearchTypeEnum.OffStreet)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_OffStreet;
        if (type == SiteSearchTypeEnum.OnStreet)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_OnStreet;
        if (type == SiteSearchTypeEnum.Booking)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_Booking;
        if (type == SiteSearchTypeEnum.Permit)
            return localisationRepository.Mobile_Enumeration_SiteSearchType_Permit;
        return "";
    }

    /// <summary>
    /// Each member maps to the struct value of the same name; any other enum value falls back to
    /// All.
    /// </summary>
    public static SiteSearchTypeGuid ToGuid(this SiteSearchTypeEnum type)
    {
        if (type == SiteSearchTypeEnum.All)
            return SiteSearchTypeGuid.All;
        if (type == SiteSearchTypeEnum.OffStreet)
            return SiteSearchTypeGuid.OffStreet;
        if (type == SiteSearchTypeEnum.OnStreet)
            return SiteSearchTypeGuid.OnStreet;
        if (type == SiteSearchTypeEnum.Booking)
            return SiteSearchTypeGuid.Booking;
        if (type == SiteSearchTypeEnum.Permit)
            return SiteSearchTypeGuid.Permit;
        return SiteSearchTypeGuid.All; // default
    }

    public static SiteSearchTypeGuid? ToGuid(this SiteSearchTypeEnum? type)
    {
        // Null passes through as null rather than being mapped to All.
        if (type == null) return null;
        return ((SiteSearchTypeEnum) type).ToGuid();
    }
}
