/*
 * Public device identifiers 0x01 to 0x0A, matching the numbers in the internal DeviceEnum.
 */
namespace DorriBex.Device.PeripheralLib.GPIO
{
    public enum GPIODeviceEnum : byte
    {
        PI1 = 0x01,
        PI2 = 0x02,
        COL1 = 0x03,
        COL2 = 0x04,
        COL3 = 0x05,
        COL4 = 0x06,
        COL5 = 0x07,
        NETWORK = 0x08,
        PowerSupply = 0x09,
        CPU = 0x0A
    }
}
