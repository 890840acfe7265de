/*
 * Display text for device types, with property names that mirror the English constants in
 * Defaults.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public interface IDeviceTypeLocaliser
    {
        string Common_Enumeration_DeviceType_Unknown { get; }
		string Common_Enumeration_DeviceType_Android { get; }
		string Common_Enumeration_DeviceType_iOS { get; }
    }
}
