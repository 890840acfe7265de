using DorriBex.Common.BluetoothTransportLib.Enumerations;

namespace DorriBex.Common.BluetoothTransportLib.Constants
{
    /// <summary>
    /// First byte of a unit's feedback: lanes (Zone) answer with the LaneResponseEnum letters,
    /// doors (Proximity) with the DoorResponseEnum bytes.
    /// </summary>
    public static class BleResultCode
    {
        public static class Zone
        {
            public const char WritingToCharacteristic = (char)LaneResponseEnum.IdReceived;
            public const char Ok = (char)LaneResponseEnum.OpenGate;
            public const char MultipleIdsError = (char)LaneResponseEnum.DoubleOpen;
            public const char InvalidAccess = (char)LaneResponseEnum.InvalidCredential;
            public const char NotOnLoop = (char)LaneResponseEnum.NotOnLoop;
            public const char CreditCardError = (char)LaneResponseEnum.FailedCreditCard;
            public const char PresenceCheckPassed = (char)LaneResponseEnum.Presence;
        }

        public static class Proximity
        {
            public const byte WritingToCharacteristic = (byte)DoorResponseEnum.IdReceived;
            public const byte Ok = (byte)DoorResponseEnum.OpenDoor;
            public const byte InvalidAccess = (byte)DoorResponseEnum.InvalidCredential;
            public const byte PresenceCheckPassedOrDoorLocked = (byte)DoorResponseEnum.Presence;
        }
    }

    public static class BleResponse
    {
        public static class Open
        {
            /// <summary>Result text the app's Bluetooth service reports when a connect fails.</summary>
            public const string FailedToConnect = "FAILED";
        }
    }
}
