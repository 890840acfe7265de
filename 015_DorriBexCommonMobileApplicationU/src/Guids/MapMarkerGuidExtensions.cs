/*
 * Extension versions of NullIfEmpty so value.NullIfEmpty() works on a nullable MapMarkerGuid.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class MapMarkerGuidExtensions
{
    /// <summary>
    /// Missing or Empty values give null; any other value is returned.
    /// </summary>
    public static MapMarkerGuid? NullIfEmpty(
        this MapMarkerGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == MapMarkerGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static MapMarkerGuid? NullIfEmpty(
        this MapMarkerGuid value)
    {
        if (value == MapMarkerGuid.Empty)
        {
            return null;
        }

        return value;
    }
}
