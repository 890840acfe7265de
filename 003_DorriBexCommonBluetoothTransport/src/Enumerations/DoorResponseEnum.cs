namespace DorriBex.Common.BluetoothTransportLib.Enumerations
{
    /// <summary>
    /// Several names share a value, so ToString on these bytes may return either name.
    /// </summary>
    public enum DoorResponseEnum : byte
    {
        IdReceived = 0x01,//1,
        OpenDoor = 0x02,//2,
        InvalidCredential = 0x03,//3,
        Presence = 0x04,
        // The door unit's names for the same bytes: the phone reads 1 as "writing", 2 as opened,
        // 3 as invalid access and 4 as a presence refusal.
        InProgress = IdReceived,
        Open = OpenDoor,
        RejectExplicit = InvalidCredential,
        Rejected = Presence
    }
}
