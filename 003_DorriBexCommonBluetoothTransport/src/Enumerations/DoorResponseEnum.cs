namespace DorriBex.Common.BluetoothTransportLib.Enumerations
{
    public enum DoorResponseEnum : byte
    {
        IdReceived = 0x01,//1,
        OpenDoor = 0x02,//2,
        InvalidCredential = 0x03,//3,
        Presence = 0x04
    }
}
