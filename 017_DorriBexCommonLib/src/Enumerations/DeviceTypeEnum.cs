/*
 * Device platform identifiers stored as long, with Unknown as the zero default.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public enum DeviceTypeEnum : long
    {
        Unknown = 0,
        Android = 1,
        iOS     = 2,
        WindowsMobile = 3
    }
}
