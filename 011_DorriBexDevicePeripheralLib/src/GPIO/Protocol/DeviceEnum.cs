/*
 * Device numbers for the GPIO serial protocol, from PI1 at 0x01 to CPU at 0x0A. The values match
 * GPIODeviceEnum, where the 24V entry is named PowerSupply.
 */
namespace DorriBex.Device.PeripheralLib.GPIO.Protocol
{
    internal enum DeviceEnum
    {
        ZB_SERIAL_PROTOCOL_DEVICE_PI1 = 0x01,
        ZB_SERIAL_PROTOCOL_DEVICE_PI2,
        ZB_SERIAL_PROTOCOL_DEVICE_COL1,
        ZB_SERIAL_PROTOCOL_DEVICE_COL2,
        ZB_SERIAL_PROTOCOL_DEVICE_COL3,
        ZB_SERIAL_PROTOCOL_DEVICE_COL4,
        ZB_SERIAL_PROTOCOL_DEVICE_COL5,
        ZB_SERIAL_PROTOCOL_DEVICE_NETWORK,
        ZB_SERIAL_PROTOCOL_DEVICE_24V,
        ZB_SERIAL_PROTOCOL_DEVICE_CPU
    }
}
