/*
 * Lists three distance units, valued 0 to 2 in the order declared.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

public enum DistanceUnitEnum
{
    Kilometers,
    Meters,
    Miles
}
