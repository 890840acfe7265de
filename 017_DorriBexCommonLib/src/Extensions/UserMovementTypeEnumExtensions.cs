/*
 * Sorts UserMovementTypeEnum values into entry, exit and failure groups by testing membership in a
 * fixed list for each group. A value in none of the lists returns false from all three methods.
 */
using DorriBex.CommonLib.Enumerations;

#nullable enable

namespace DorriBex.CommonLib.Extensions;

public static class UserMovementTypeEnumExtensions
{
    public static bool IsEntry(this UserMovementTypeEnum e)
    {
        // Monitoring, imported and manual kinds count as entries. WrongPresenceEntryFail is
        // counted only by IsFail.
        if ((e == UserMovementTypeEnum.Entry)
            || (e == UserMovementTypeEnum.ExternalIdEntry)
            || (e == UserMovementTypeEnum.BarcodeEntry)
            || (e == UserMovementTypeEnum.DongleEntry)
            || (e == UserMovementTypeEnum.ImportedEntry)
            || (e == UserMovementTypeEnum.ManualEntry)
            || (e == UserMovementTypeEnum.VehicleEntry)
            || (e == UserMovementTypeEnum.WrongPresenceEntry)
            || (e == UserMovementTypeEnum.MonitoringEntry)
            )
            return true;
        return false;
    }

    public static bool IsExit(this UserMovementTypeEnum e)
    {
        // Besides direct exits, PreAuthExit, AutoCloseExit, InferredExit, FastExit and AutoClose
        // also count as exits.
        if ((e == UserMovementTypeEnum.Exit)
            || (e == UserMovementTypeEnum.ExternalIdExit)
            || (e == UserMovementTypeEnum.BarcodeExit)
            || (e == UserMovementTypeEnum.DongleExit)
            || (e == UserMovementTypeEnum.ImportedExit)
            || (e == UserMovementTypeEnum.ManualExit)
            || (e == UserMovementTypeEnum.VehicleExit)
            || (e == UserMovementTypeEnum.WrongPresenceExit)
            || (e == UserMovementTypeEnum.PreAuthExit)
            || (e == UserMovementTypeEnum.AutoCloseExit)
            || (e == UserMovementTypeEnum.InferredExit)
            || (e == UserMovementTypeEnum.FastExit)
            || (e == UserMovementTypeEnum.MonitoringExit)
            || (e == UserMovementTypeEnum.AutoClose)
            )
            return true;
        return false;
    }

    public static bool IsFail(this UserMovementTypeEnum e)
    {
        // Failures cover AccessDenied, InvalidUser and BackOut, as well as failed ExternalId,
        // PreAuth, vehicle and wrong-presence movements. PreAuthFail is here, while PreAuthExit is
        // an exit.
        if ((e == UserMovementTypeEnum.ExternalIdFailed)
            || (e == UserMovementTypeEnum.PreAuthFail)
            || (e == UserMovementTypeEnum.VehicleFailed)
            || (e == UserMovementTypeEnum.WrongPresenceEntryFail)
            || (e == UserMovementTypeEnum.WrongPresenceExitFail)
            || (e == UserMovementTypeEnum.InvalidUser)
            || (e == UserMovementTypeEnum.BackOut)
            || (e == UserMovementTypeEnum.AccessDenied)
            )
            return true;
        return false;
    }

}
