/*
 * Event type codes carried by EventBusObject, stored in a single byte.
 */
namespace DorriBex.Common.ZIULib.Enumerations
{
    public enum ZIUEventEnum : byte
    {
        /// <summary>
        /// Zero is the default for an unset field.
        /// </summary>
        Unknown = 0,
        AppStart = 1,
        Reboot = 2,
        AppVersion = 3,
        AppUpTime = 4,
        Online = 5,
        Offline = 6
    }
}
