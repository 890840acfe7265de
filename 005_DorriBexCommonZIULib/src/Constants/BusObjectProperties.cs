/*
 * Shared property-name strings for bus objects, so callers avoid repeating literals.
 */
namespace DorriBex.Common.ZIULib.Constants
{
    public static class BusObjectProperties
    {
        public static string ObjectType = "ObjectType";
    }
}
