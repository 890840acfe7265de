/*
 * User profile, endpoints, tuning values and app state exposed as properties. Most are read-write,
 * while the minimum execution times and help-centre contacts are read-only. Cache_Clear is offered
 * alongside them.
 */
using NodaTime;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ISettingsRepository
    {
        /// <summary>
        /// Read-only minimum execution times for the sign-in, register, details-edit and card-list
        /// operations.
        /// </summary>
        int Signin_MinExecTime { get; }
        int Register_MinExecTime { get; }
        int DetailsEdit_MinExecTime { get; }
        int CreditCardList_MinExecTime { get; }
        /// <summary>
        /// The user's identity and profile fields follow, each with a getter and a setter.
        /// </summary>
        string User_Token { get; set; }
        UserGuid User_Guid { get; set; }
        string User_Email { get; set; }
        string User_GivenName { get; set; }
        string User_Surname { get; set; }
        CountryEnum User_Country { get; set; }
        SalutationEnum User_Salutation { get; set; }
        LocalDate User_DateOfBirth { get; set; }
        bool CreditCardInvalidMessageShown { get; set; }
        string User_Address { get; set; }
        string User_Suburb { get; set; }
        string User_PostCode { get; set; }
        string User_State { get; set; }
        string User_Mobile { get; set; }
        long User_DorriBexId { get; set; }
        /// <summary>
        /// Read-only; a formatted view of User_DorriBexId.
        /// </summary>
        string User_DorriBexId_Formatted { get; }
        UserRegistrationStateEnum User_RegistrationState { get; set; }
        bool User_RequestReview { get; set; }
        bool User_ShowOnStreet { get; set; }
        bool User_DisplayDetectionMessage { get; set; }
        InstallGuid InstallGuid { get; set; }
        /// <summary>
        /// Service endpoint URLs, all settable at run time.
        /// </summary>
        string ApiServiceUrl { get; set; }
        string DiagnosticLogUploadUrl { get; set; }
        string EventLogUploadUrl { get; set; }
        string SiteInfoUrl { get; set; }
        string DetectionLogUrl { get; set; }

        /// <summary>
        /// Values ending in _MS are in milliseconds. _Km and _Meter name the distance unit of the
        /// site distance settings.
        /// </summary>
        int RetryOpenGateDelayAfterO_MS { get; set; }
        int RetryOpenGateDelayAfterN_MS { get; set; }
        int SiteDistancePrecision { get; set; }
        int SiteDistanceRoundingOffLimit_Km { get; set; }
        int SiteDistanceRange_Meter { get; set; }
        int SiteMaxCount { get; set; }
        int GateNotRespondingAlertDelay_MS { get; set; }
        int PeriodicSessionsSyncDelay_MS { get; set; }
        int PeriodicSyncAllDelay_MS { get; set; }
        int DorriBexStatusMonitoringPeriod_MS { get; set; }

        int LocalNotificationId { get; set; }
        string NotificationToken_Token { get; set; }
        string Environment { get; set; }
        /// <summary>
        /// Packs a colour into a uint, so 0x00FF00 holds red 0, green 255 and blue 0.
        /// </summary>
        uint EnvironmentColor_Hex_RRGGBB { get; set; }
        string App_BlacklistedVersion { get; set; }
        string HelpCenter_PhoneNumber { get; }
        string HelpCenter_Email { get; }
        string LastKnownVersion { get; set; }
        string LastKnownBuild { get; set; }
        /// <summary>
        /// A flag that marks session data as dirty.
        /// </summary>
        bool SessionDirty { get; set; }
        /// <summary>
        /// A NodaTime Instant, so it is a point in time with no time zone attached.
        /// </summary>
        Instant LastReview { get; set; }
        void Cache_Clear();
    }
}
