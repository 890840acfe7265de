/*
 * Holds the relative request paths for the mobile user API. Most are constants. Where a path
 * embeds identifiers, a small method interpolates the typed ids into it. Most paths start with a
 * V1 or V2 segment, and several operations list both versions side by side. Interpolation writes
 * each typed id through its ToString, and a form type enum is first turned into its guid form with
 * ToGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Guids;

namespace DorriBex.Common.Mobile.Application.UserLib.Constants
{
    public static class EndPoints
    {
        /// <summary>
        /// Authentication routes; the register check path is nested under the register path.
        /// </summary>
        public const string SignIn_EndPoint = "V1/Authentication/SignIn";
        public const string Register_EndPoint = "V1/Authentication/Register";
        public const string PasswordReset_EndPoint = "V1/Authentication/PasswordReset";
        public const string RegisterCheck_EndPoint = "V1/Authentication/Register/Check";

        /// <summary>
        /// Booking routes, split between form handling under MobileUserBooking and actions on an
        /// existing booking under Booking.
        /// </summary>
        public const string UserBookingFormGet_EndPoint = "V1/MobileUserBooking/Form/Get";
        public const string UserBookingFormSubmit_EndPoint = "V1/MobileUserBooking/Form/Submit";
        public const string BookingGet_EndPoint = "V1/Booking/Get";
        public const string BookingCancel_EndPoint = "V1/Booking/Cancel";
        
        /// <summary>
        /// Permit routes: listing forms, getting and submitting a single form, then reading,
        /// cancelling, cancelling a renewal and retrying payment for an existing permit.
        /// </summary>
        public const string PermitFormsList_EndPoint = "V1/Permit/Forms/List";
        public const string PermitFormGet_EndPoint = "V1/Permit/Form/Get";
        public const string PermitFormSubmit_EndPoint = "V1/Permit/Form/Submit";
        public const string PermitGet_EndPoint = "V1/Permit/Get";
        public const string PermitCancel_EndPoint = "V1/Permit/Cancel";
        public const string PermitRenewCancel_EndPoint = "V1/Permit/Renew/Cancel";
        public const string PermitPaymentRetry_EndPoint = "V1/Permit/Payment/Retry";
        
        /// <summary>
        /// Sync routes; user configuration has both a V1 and a V2 path, while localised strings
        /// exist only under V2.
        /// </summary>
        public const string SyncAlerts_EndPoint = "V1/Sync/Alerts";
        public const string SyncBookings_EndPoint = "V1/Sync/Bookings";
        public const string SyncPermits_EndPoint = "V1/Sync/Permits";
        public const string SyncDriverDevices_EndPoint = "V1/Sync/DriverDevices";
        public const string SyncSettings_EndPoint = "V1/Sync/Settings";
        public const string SyncSessions_EndPoint = "V1/Sync/Sessions";
        public const string SyncSites_EndPoint = "V1/Sync/Sites";
        public const string SyncUserConfig_EndPoint = "V1/Sync/UserConfig";
        public const string SyncUserConfigV2_EndPoint = "V2/Sync/UserConfig";
        public const string SyncLocalisedStrings_EndPoint = "V2/Sync/LocStrings";
        public const string SyncCreditCard_EndPoint = "V1/Sync/CreditCard";
        public const string SyncVehicle_EndPoint = "V1/Sync/UserVehicle";
        
        public const string DetailsFetch_EndPoint = "V1/User/Details/Fetch";
        public const string DetailsChange_EndPoint = "V1/User/Details/Change";
        public const string PasswordChange_EndPoint = "V1/User/Password/Change";
        public const string EmailChange_EndPoint = "V1/User/Email/Change";
        public const string UserDelete_EndPoint = "V1/User/Delete";
        
        public const string CreditCardRemove_EndPoint = "V1/CreditCard/Remove";
        public const string CreditCardDefault_EndPoint = "V1/CreditCard/Default";
        public const string SiteCreditCardUpdate_EndPoint = "V1/CreditCard/Site/Update";
        
        /// <summary>
        /// Token registration has V1 and V2 paths, kept as separate constants so callers pick one
        /// explicitly.
        /// </summary>
        public const string RegisterToken_EndPoint = "V1/Notification/RegisterToken";
        public const string RegisterTokenV2_EndPoint = "V2/Notification/RegisterToken";
        
        public const string ParkingValidation_EndPoint = "V1/ParkingValidation/Validate";

        public const string SessionTransferInitiate_EndPoint = "V1/SessionTransfer/Initiate";
        public const string SessionTransferProcess_EndPoint = "V1/SessionTransfer/Process";

        public const string CreditCardCredentials_EndPoint = "V1/CreditCard/CreditCardCredentials";

        /// <summary>
        /// These three log upload paths carry no version segment, unlike the rest of this class.
        /// </summary>
        public const string DiagnosticLogUpload_EndPoint = "User";
        public const string EventLogUpload_EndPoint = "User/Event";
        public const string DetectionLogUpload_EndPoint = "Detection";

        public const string SyncZoneConfig_EndPoint = "V1/Sync/ZoneConfig";
        public const string SyncProximityConfig_EndPoint = "V1/Sync/ProximityConfig";
        
        public const string NotificationReceipt_EndPoint = "V1/Notification/NotificationReceipt";

        public const string UserTermsAccepted_EndPoint = "V1/User/TermsAccepted";
        public const string UserDetectionChanged_EndPoint = "V1/User/DetectionChanged";
        
        /// <summary>
        /// Site search exists in V1 and V2. The SiteInfo constant is a V2 path, while
        /// SiteInfo_EndPoint_Get below builds a V1 path with the site id appended.
        /// </summary>
        public const string SiteSearch_EndPoint = "V1/Site/Search";
        public const string SiteSearchV2_EndPoint = "V2/Site/Search";
        public const string SiteInfo_EndPoint = "V2/Site/Info";

        /// <summary>
        /// Appends the image id to a fixed prefix, giving V1/Site/Image/{id}; the id text comes
        /// from ImageGuid's ToString.
        /// </summary>
        public static string SiteImage_EndPoint_Get(ImageGuid imageGuid)
        {
            return $"V1/Site/Image/{imageGuid}";
        }

        /// <summary>
        /// Same shape as the site image path, but under V1/Zone/MapMarker.
        /// </summary>
        public static string MapMarker_EndPoint_Get(ImageGuid imageGuid)
        {
            return $"V1/Zone/MapMarker/{imageGuid}";
        }
        
        public static string SiteInfo_EndPoint_Get(SiteGuid siteGuid)
        {
            return $"V1/Site/Info/{siteGuid}";
        }

        /// <summary>
        /// Segments run form type, user, form, then Image and the image id. The form type enum is
        /// converted to its guid with ToGuid before interpolation.
        /// </summary>
        public static string FormImage_EndPoint_Get(UserGuid userGuid, FormGuid formGuid, FormTypeEnum formType, ImageGuid imageGuid)
        {
            return $"V1/Form/{formType.ToGuid()}/{userGuid}/{formGuid}/Image/{imageGuid}";
        }
        
        /// <summary>
        /// The compiler picks this overload when the argument is a FormDefinitionGuid. It builds
        /// the same shape under V1/FormDefinition instead of V1/Form, so the id type alone decides
        /// the route.
        /// </summary>
        public static string FormImage_EndPoint_Get(UserGuid userGuid, FormDefinitionGuid formGuid, FormTypeEnum formType, ImageGuid imageGuid)
        {
            return $"V1/FormDefinition/{formType.ToGuid()}/{userGuid}/{formGuid}/Image/{imageGuid}";
        }
        
        /// <summary>
        /// Like the definition image path, but the field id is inserted after the form id and the
        /// path ends in Image/Upload with no image id.
        /// </summary>
        public static string FormImage_EndPoint_Upload(UserGuid userGuid, FormDefinitionGuid formGuid, FormTypeEnum formType, FormFieldGuid fieldGuid)
        {
            return $"V1/FormDefinition/{formType.ToGuid()}/{userGuid}/{formGuid}/{fieldGuid}/Image/Upload";
        }
        
        public const string VehicleAdd_EndPoint = "V1/Vehicle/Add";
        public const string VehicleEdit_EndPoint = "V1/Vehicle/Edit";
        public const string VehicleRemove_EndPoint = "V1/Vehicle/Remove";

        public const string AlertRead_EndPoint = "V1/Alert/Read";
        
        public const string PhoneInfo_EndPoint = "V1/Phone/Info";

        public const string SessionReceiptResend_EndPoint = "V1/Session/Receipt/Resend";
        
        /// <summary>
        /// The provisional and extension flows each have three V2 routes: the base path plus
        /// Confirm and Poll sub-paths.
        /// </summary>
        public const string SessionZonedProvisionalV2_EndPoint = "V2/Session/Zoned/Provisional";
        public const string SessionZonedProvisionalConfirmV2_EndPoint = "V2/Session/Zoned/Provisional/Confirm";
        public const string SessionZonedProvisionalPollV2_EndPoint = "V2/Session/Zoned/Provisional/Poll";
        
        public const string SessionZonedExtensionV2_EndPoint = "V2/Session/Zoned/Extension";
        public const string SessionZonedExtensionConfirmV2_EndPoint = "V2/Session/Zoned/Extension/Confirm";
        public const string SessionZonedExtensionPollV2_EndPoint = "V2/Session/Zoned/Extension/Poll";

        public const string SessionVehicleAttach_EndPoint = "V1/Session/Vehicle/Attach";
        public const string SessionPaymentRetry_EndPoint = "V1/Session/Payment/Retry";

        public const string ZoneMap_EndPoint = "V1/Zone/Map";
        public const string ZoneSearch_EndPoint = "V1/Zone/Search";
        /// <summary>
        /// This path and DiscountTokenProcess begin with a slash, unlike the other constants here.
        /// </summary>
        public const string ZoneInfo_EndPoint = "/V1/Zone/Info";

        public const string DiscountTokenProcess_EndPoint = "/V1/Discount/Token/Process";
    }
}
