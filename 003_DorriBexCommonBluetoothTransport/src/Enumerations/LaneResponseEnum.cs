/*
 * Byte codes a lane can report, such as ID received, gate open, double open and several refusal
 * reasons.
 */
namespace DorriBex.Common.BluetoothTransportLib.Enumerations
{
    public enum LaneResponseEnum : byte
    {
        IdReceived = 0x57,//87,
        OpenGate = 0x4F,//79,
        DoubleOpen = 0x44,//68,
        InvalidCredential = 0x49,//73,
        NotOnLoop = 0x4E,//78,
        FailedCreditCard = 0x43,//67
        Presence = 0x50//80
    }
}
