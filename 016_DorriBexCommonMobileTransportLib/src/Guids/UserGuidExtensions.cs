/*
 * Extension forms of NullIfEmpty for UserGuid and UserGuid?, each calling the matching static
 * overload.
 */
namespace DorriBex.Common.Mobile.TransportLib.Guids;

public static class UserGuidExtensions
{
    public static UserGuid? NullIfEmpty(this UserGuid? value)
    {
        return UserGuid.NullIfEmpty(value);
    }

    public static UserGuid? NullIfEmpty(this UserGuid value)
    {
        return UserGuid.NullIfEmpty(value);
    }
}
