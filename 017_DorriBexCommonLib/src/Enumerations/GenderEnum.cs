/*
 * Male is 0, so an unset GenderEnum reads as Male rather than UnSpecified.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public enum GenderEnum : long
    {
        Male = 0,
        Female = 1,
        UnSpecified = 2
    }
}
