/*
 * Door presence rule; Present and NotPresent alias the values 1 and 2.
 */
namespace DorriBex.Common.ZduLib.Enumerations;

public enum ZduDoorPresenceTypeEnum : byte
{
    PresenceDisabled = 0,
    RequirePresent = 1,
    RequireNotPresent = 2,
    Present = RequirePresent,
    NotPresent = RequireNotPresent,
}
