/*
 * Turns a session transfer status, held either as its GUID-backed struct or as its enum, into
 * localised display text, and converts the enum form to the struct form. The nullable overloads
 * check for null first and then delegate to the non-nullable ones, so each form has its status
 * checks in one place. Each check compares the value against one of five named statuses in turn
 * and returns the matching localiser string.
 */
using DorriBex.Common.Mobile.Application.UserLib;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations;

public static class SessionTransferStatusExtensions
{
    public static string GetDescription(this SessionTransferStatusGuid? guid,
        ISessionTransferStatusLocaliser localisationRepository)
    {
        // A null status yields an empty string without touching the localiser.
        if (guid == null) return "";
        return GetDescription((SessionTransferStatusGuid) guid, localisationRepository);
    }

    public static string GetDescription(this SessionTransferStatusGuid guid,
        ISessionTransferStatusLocaliser localisationRepository)
    {
        // A value outside the five named statuses matches none of these checks and ends with an
        // empty string.
        if (guid == SessionTransferStatusGuid.New)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_New;
        if (guid == SessionTransferStatusGuid.Approved)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_Approved;
        if (guid == SessionTransferStatusGuid.Rejected)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_Rejected;
        if (guid == SessionTransferStatusGuid.Completed)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_Completed;
        if (guid == SessionTransferStatusGuid.PinMismatch)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_PinMismatch;
        return "";
    }

    public static string GetDescription(this SessionTransferStatusEnum? type,
        ISessionTransferStatusLocaliser localisationRepository)
    {
        if (type == null) return "";
        return GetDescription((SessionTransferStatusEnum) type, localisationRepository);
    }

    public static string GetDescription(this SessionTransferStatusEnum type,
        ISessionTransferStatusLocaliser localisationRepository)
    {
        // These are the same five checks as in the struct overload and read the same localiser
        // properties, so both forms of a status give identical text.
        if (type == SessionTransferStatusEnum.New)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_New;
        if (type == SessionTransferStatusEnum.Approved)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_Approved;
        if (type == SessionTransferStatusEnum.Rejected)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_Rejected;
        if (type == SessionTransferStatusEnum.Completed)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_Completed;
        if (type == SessionTransferStatusEnum.PinMismatch)
            return localisationRepository.Mobile_Enumeration_SessionTransferStatus_PinMismatch;
        return "";
    }

    /// <summary>
    /// Each enum member maps to the struct's named value of the same name; an enum value that is
    /// none of the five members falls back to New.
    /// </summary>
    public static SessionTransferStatusGuid ToGuid(this SessionTransferStatusEnum type)
    {
        if (type == SessionTransferStatusEnum.New)
            return SessionTransferStatusGuid.New;
        if (type == SessionTransferStatusEnum.Approved)
            return SessionTransferStatusGuid.Approved;
        if (type == SessionTransferStatusEnum.Rejected)
            return SessionTransferStatusGuid.Rejected;
        if (type == SessionTransferStatusEnum.Completed)
            return SessionTransferStatusGuid.Completed;
        if (type == SessionTransferStatusEnum.PinMismatch)
            return SessionTransferStatusGuid.PinMismatch;
        return SessionTransferStatusGuid.New; // default
    }

    public static SessionTransferStatusGuid? ToGuid(this SessionTransferStatusEnum? type)
    {
        // Null stays null here, whereas the nullable GetDescription overloads turn null into an
        // empty string.
        if (type == null) return null;
        return ((SessionTransferStatusEnum) type).ToGuid();
    }
}
