namespace DorriBex.Mobile.Application.User.Common
{
    public interface IAppPermissions
    {
        // Are all essential permissions satisfactory for basic location / map use ?
        bool IsLocation_Satisfactory_ForMap { get; }
        /// <summary>
        /// Whether location permissions are satisfactory for parking chosen manually.
        /// </summary>
        bool IsLocation_Satisfactory_ForManual { get; }
    }
}
