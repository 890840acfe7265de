namespace DorriBex.Mobile.DetectionLib.Enumerations
{
    public enum DetectedDeviceTypeEnum
    {
        Unknown = 0,
        AutoLane = 0x05,
        AutoLaneSecondary = 0x06,
        AutoDoor = 0x07,
        ManualLaneProximity = 0x08,
        ManualDoor = 0x09,
        ManualLaneZone = 0x0A,
    }
}
