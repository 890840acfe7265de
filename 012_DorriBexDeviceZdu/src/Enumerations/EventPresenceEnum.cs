/*
 * Lists four presence outcomes with fixed numeric values 0 to 3.
 */
namespace DorriBex.Device.Zdu.Enumerations
{
    public enum EventPresenceEnum
    {
        Allow = 0x00,
        Deny = 0x01,
        NotIdeal = 0x02,
        Unknown = 0x03,
    }
}
