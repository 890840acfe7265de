using JetBrains.Annotations;
using System.ComponentModel;
using System.Linq;

namespace DorriBex.CommonLib.Enumerations
{
    /// <summary>
    /// Values are related to UserGateLog.RawData
    /// <para>Before: <c>For each user-gates activities each type can have these cases...</c></para>
    /// <para>Now jsut default activity initiator cases</para>
    /// </summary>
    public enum UserMovementTypeEnum : byte
    {
        /// <summary>
        /// Invalid
        /// </summary>
        [Description("Unknown"), PublicAPI] Unknown = 0,
        /// <summary>
        /// EntryPosted
        /// </summary>
        [Description("Entry"), PublicAPI] Entry = 1,
        /// <summary>
        /// ExitPosted
        /// </summary>
        [Description("Exit"), PublicAPI] Exit = 2,

        /// <summary>
        /// WrongPresenceEntryEvent
        /// </summary>
        [Description("WrongPresenceEntry"), PublicAPI] WrongPresenceEntry = 3,
        /// <summary>
        /// WrongPresenceExitEvent
        /// </summary>
        [Description("WrongPresenceExit"), PublicAPI] WrongPresenceExit = 4,

        /// <summary>
        /// GuestExitEvent
        /// </summary>
        [Description("PreAuthExit"), PublicAPI] PreAuthExit = 5,
        /// <summary>
        /// GuestFailedEvent
        /// </summary>
        [Description("PreAuthFail"), PublicAPI] PreAuthFail = 6,

        /// <summary>
        /// FailedWrongPresenceEntryEvent
        /// </summary>
        [Description("WrongPresenceEntryFail"), PublicAPI] WrongPresenceEntryFail = 7,
        /// <summary>
        /// FailedWrongPresenceExitEvent
        /// </summary>
        [Description("WrongPresenceExitFail"), PublicAPI] WrongPresenceExitFail = 8,

        /// <summary>
        /// TicketRequestedEvent
        /// </summary>
        [Description("TicketVended"), PublicAPI] TicketVended = 9,
        /// <summary>
        /// BackOutEvent
        /// </summary>
        [Description("BackOut"), PublicAPI] BackOut = 10,
        /// <summary>
        /// TagInvalidEvent
        /// </summary>
        [Description("InvalidUser"), PublicAPI] InvalidUser = 11,
        /// <summary>
        /// failed AT READER. If postedtime set else requested
        /// </summary>
        [Description("AccessDenied"), PublicAPI] AccessDenied = 12,

        #region only if SentToAdapter=true
        /// <summary>
        /// These two members carry no Description attribute, unlike the entries around them, so any
        /// lookup that reads the Description gets nothing back and has to fall back on the member
        /// name. They are also left without the PublicAPI mark.
        /// </summary>
        MonitoringEntry = 13,
        MonitoringExit = 14,

        #region only if SentToAdapter=true
        /// <summary>
        /// IDPlate read on entrance
        /// </summary>
        [Description("ExternalIdEntry"), PublicAPI] ExternalIdEntry = 15,
        /// <summary>
        /// IDPlate read on exit
        /// </summary>
        [Description("ExternalIdExit"), PublicAPI] ExternalIdExit = 16,
        /// <summary>
        /// IDPlate read failed
        /// </summary>
        [Description("ExternalIdFailed"), PublicAPI] ExternalIdFailed = 17,
        #endregion

        #region only if SentToAdapter=true
        /// <summary>
        /// This entry has no Description or PublicAPI mark, so description-based display and
        /// parsing have to handle it separately. It sits inside the nested region together with the
        /// external-id members, which are marked.
        /// </summary>
        DongleEntry = 18,
        DongleExit = 19,
        #endregion
        #endregion

        #region OPIN ONLY

        /// <summary>
        /// visit/ticket start event
        /// </summary>
        [Description("ImportedEntry"), PublicAPI] ImportedEntry = 20,
        /// <summary>
        /// visit/ticket end event
        /// </summary>
        [Description("ImportedExit"), PublicAPI] ImportedExit = 21,
        /// <summary>
        /// visit/ticket is manually closed with a specific end date (start/end) or with a specific duration (start/end) event
        /// </summary>
        [Description("ManualEntry"), PublicAPI] ManualEntry = 22,
        /// <summary>
        /// visit/ticket is manually closed with a specific end date (start/end) or with a specific duration (start/end) event
        /// </summary>
        [Description("ManualExit"), PublicAPI] ManualExit = 23,
        /// <summary>
        /// visit/ticket automatically closed when ending date is reached
        /// </summary>
        [Description("AutoCloseExit"), PublicAPI] AutoCloseExit = 24,

        #endregion

        /// <summary>
        /// Exit inferred based on timeout rule (for fast exit)
        /// </summary>
        [Description("InferredExit"), PublicAPI] InferredExit = 25,

        /// <summary>
        ///  exit with freextimer = 0 and entry was processed with a TicketRequestedEvent...
        /// </summary>
        [Description("FastExit"), PublicAPI] FastExit = 26,
        /// <summary>
        /// visit/ticket was automatically closed after AutoClose setting as expired for the car-park (this can only happen before first gate-activity after ticket creation)
        /// </summary>
        [Description("AutoClose"), PublicAPI] AutoClose = 27,
        /// <summary>
        /// visit/ticket was automatically closed after the barrier remaining open (from SDK run only)
        /// </summary>
        [Description("DoorOpened"), PublicAPI] DoorOpened = 28,
        /// <summary>
        /// visit/ticket entrance done by ANPR
        /// </summary>
        [Description("VehicleEntry"), PublicAPI] VehicleEntry = 29,
        /// <summary>
        /// visit/ticket exit done by ANPR
        /// </summary>
        [Description("VehicleExit"), PublicAPI] VehicleExit = 30,
        /// <summary>
        /// visit/ticket entrance/exit integration failed with ANPR
        /// </summary>
        [Description("VehicleFailed"), PublicAPI] VehicleFailed = 31,
        /// <summary>
        /// These last two members carry no Description either. Because the enum is backed by a
        /// byte, any member added later must stay at 255 or below. Values map to the stored gate
        /// log data, so existing numbers must never be renumbered or reused.
        /// </summary>
        BarcodeEntry = 32,
        BarcodeExit = 33,

        /// <summary>
        /// The door unit's (Zdu) names for the movements above: none until a phone's request is
        /// decided, then opened, refused for presence, or refused by the access lists.
        /// </summary>
        None = Unknown,
        BluetoothOpenAllow = DoorOpened,
        BluetoothRejectPresenceConflict = WrongPresenceEntryFail,
        BluetoothRejectExplicit = AccessDenied
    }
}
