/*
 * Values 0 to 7 are also the numeric strings that SalutationGuid.Parse accepts.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public enum SalutationEnum : long
    {
        Unknown = 0,
        Mr = 1,
        Mrs = 2,
        Miss = 3,
        Ms = 4,
        Doctor = 5,
        Judge = 6,
        Priest = 7,
    }
}
