namespace DorriBex.Mobile.DetectionLib.Enumerations
{
    /// <summary>
    /// Values match the device-type byte in advertising data, which BluetoothObject casts straight
    /// to this enum.
    /// </summary>
    public enum DetectedDeviceTypeEnum
    {
        Unknown = 0,
        // Beacons broadcasting a gate's MAC (types below 5, which the proximity detector skips).
        BeaconChirp = 0x01,
        ConcealedChirp = 0x02,
        AutoLane = 0x05,
        AutoLaneSecondary = 0x06,
        AutoDoor = 0x07,
        ManualLaneProximity = 0x08,
        ManualDoor = 0x09,
        ManualLaneZone = 0x0A,
        // Devices a person wears or carries.
        Bandage = 0x0B,
        MasterBandage = 0x0C,
        Wristband = 0x0D,
        MasterWristband = 0x0E,
        Band = 0x0F,
        MasterBand = 0x10,
    }
}
