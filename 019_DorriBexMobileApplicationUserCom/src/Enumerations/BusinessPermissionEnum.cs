namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations
{
    /// <summary>
    /// The value 3 is unassigned, so keep these numbers fixed when adding members.
    /// </summary>
    public enum BusinessPermissionEnum
    {
        None,
        LocationMap,
        LocationManual,
        Camera = 4,
        Bluetooth = 5,
    }
}
