/*
 * Kinds of detection; PhyProximity reports Proximity for every tracked device.
 */
namespace DorriBex.Mobile.DetectionLib.Enumerations
{
    public enum DetectionTypeEnum
    {
        Unknown = 0,
        Zone = 1,
        Proximity = 2
    }
}
