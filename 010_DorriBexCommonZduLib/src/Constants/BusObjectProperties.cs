/*
 * Holds the string ObjectType as a static property key for bus objects.
 */
namespace DorriBex.Common.ZduLib.Constants;

public static class BusObjectProperties
{
    public static string ObjectType = "ObjectType";
}
