/*
 * Country identifiers stored as long, with Unknown as the zero default.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public enum CountryEnum : long
    {
        Unknown = 0,
        Australia = 1,
        Canada = 2,
        USA = 3,
    }
}
