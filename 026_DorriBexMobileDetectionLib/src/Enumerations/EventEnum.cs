/*
 * Event codes stored as signed bytes and numbered from 1 with no zero member, so a default value
 * matches none of the names.
 */
namespace DorriBex.Mobile.DetectionLib.Enumerations
{
    public enum EventEnum : sbyte
    {
        Black = 1,

        RecordingStarted = 2,
        RecordingStopped = 3,

        ConfigRequested = 4,
        ConfigReturned = 5,

        TriggeredWithoutDevice = 6,
        TriggeredEntry = 7,
        TriggeredExit = 8,
        TriggeredInvalid = 9,

        StartedConnection = 10,
        ConnectionResult = 11,
        WroteDorribexId = 12,
        DeviceResponse = 13,
        ClosedConnection = 14

    }
}
