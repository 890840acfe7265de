/*
 * Declares the asynchronous contract the mobile user app uses for server calls covering accounts,
 * bookings, permits, cards, vehicles, zones, parking sessions, data syncs and image transfer. Most
 * members return a task of HttpCallMobileResult wrapping a typed response message. Log uploads
 * return FileUploadResult, image fetches return ImageFetchResponse directly, and control-message
 * handling returns a bare Task. Starting and extending a paid session each use three members: a
 * call taking the model and a clock, a call taking the same model and a payment token, and a poll
 * keyed by a provisional or extension guid.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Alert;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Config;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.Application.UserLib.Messages.DriverDevice;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Form;
using DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;
using DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Phone;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Settings;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common
{
    /// <summary>
    /// Callers depend on this interface rather than a concrete client, so every member added here
    /// must also be supplied by each implementation before the code compiles.
    /// </summary>
    public interface IApiService
    {
        /// <summary>
        /// Both upload members take the file as a single string and return FileUploadResult rather
        /// than the HttpCallMobileResult wrapper, so their outcomes are checked through a different
        /// result type than the rest of the API.
        /// </summary>
        Task<FileUploadResult> UploadLogFile(string file);
        Task<FileUploadResult> UploadDetectionLogFile(string file);

        /// <summary>
        /// Sync members share one shape: a request message in, the matching response wrapped in
        /// HttpCallMobileResult out; localisation follows the same pattern as the syncs further
        /// down.
        /// </summary>
        Task<HttpCallMobileResult<LocalisationSyncResponse>> SyncLocalisationAsync(
            LocalisationSyncRequest request);

        Task<HttpCallMobileResult<UserPasswordResetResponse>> PasswordReset(string email);
        /// <summary>
        /// Takes only the email address, separate from UserRegister, which takes the full
        /// RegisterModel.
        /// </summary>
        Task<HttpCallMobileResult<UserRegisterCheckResponse>> UserRegister_Check(string emailAddress);
        Task<HttpCallMobileResult<UserRegisterResponse>> UserRegister(RegisterModel model);
        Task<HttpCallMobileResult<UserSignInResponse>> UserSignIn(string email, string password);
        Task<HttpCallMobileResult<UserBookingFormResponse>> UserBookingForm_Get(SiteGuid siteGuid);
        Task<HttpCallMobileResult<UserBookingFormSubmitResponse>> UserBookingForm_Submit(UserBookingFormSubmitRequest request);
        Task<HttpCallMobileResult<BookingDetailResponse>> BookingDetail_Get(BookingGuid bookingGuid);
        Task<HttpCallMobileResult<BookingCancelResponse>> Booking_Cancel(BookingGuid bookingGuid);
        Task<HttpCallMobileResult<PermitFormResponse>> PermitForm_Get(SiteGuid siteGuid, PermitFormGuid permitFormGuid);
        Task<HttpCallMobileResult<PermitFormSubmitResponse>> PermitForm_Submit(PermitFormSubmitRequest request);
        Task<HttpCallMobileResult<PermitDetailResponse>> PermitDetail_Get(PermitGuid permitGuid);
        Task<HttpCallMobileResult<PermitCancelResponse>> Permit_Cancel(PermitGuid permitGuid);
        Task<HttpCallMobileResult<PermitRenewCancelResponse>> Permit_Renew_Cancel(PermitGuid permitGuid);
        Task<HttpCallMobileResult<PermitPaymentRetryResponse>> Permit_Payment_Retry(PermitGuid permitGuid);
        Task<HttpCallMobileResult<UserDetailsChangeResponse>> DetailsUpdateAsync(DetailsEditModel model);
        Task<HttpCallMobileResult<UserPasswordChangeResponse>> PasswordChangeAsync(PasswordChangeModel model);
        Task<HttpCallMobileResult<UserEmailChangeResponse>> EmailChangeAsync(EmailChangeModel model);
        /// <summary>
        /// The credentials parameter has the same type that CreditCardCredentialsGet returns, so a
        /// caller can fetch it with that member and pass it straight in.
        /// </summary>
        Task<HttpCallMobileResult<CreditCardAddResponse>> CreditCardAdd(CreditCardCredentialsResponse credentials, CreditCardAddRequest request);
        /// <summary>
        /// The confirm flag is sent with the card guid, so the same call can be made with confirm
        /// false or true.
        /// </summary>
        Task<HttpCallMobileResult<CreditCardRemoveResponse>> CreditCardRemoveAsync(CardGuid guid, bool confirm);
        Task<HttpCallMobileResult<CreditCardDefaultResponse>> CreditCardDefaultAsync(CardGuid guid);
        Task<HttpCallMobileResult<SiteCreditCardUpdateResponse>> SiteCreditCardUpdateAsync(SiteCreditCardUpdateRequest request);
        Task<HttpCallMobileResult<NotificationTokenRegistrationV2Response>> RegisterNotificationTokenAsync(string token);
        Task<HttpCallMobileResult<ParkingValidationResponse>> ValidateParkingAsync(string qrCode, SessionGuid sessionGuid);
        Task<HttpCallMobileResult<SessionTransferResponse>> TransferSessionAsync(SessionTransferRequestModel model);
        Task<HttpCallMobileResult<SessionTransferProcessResponse>> NotifySessionTransferResultAsync(SessionTransferProcessModel model);
        Task<HttpCallMobileResult<CreditCardCredentialsResponse>> CreditCardCredentialsGet();
        /// <summary>
        /// Two overloads differ only in the form identifier type, FormGuid here and
        /// FormDefinitionGuid below, and the compiler picks one by the argument's static type.
        /// FormImageUpload accepts only FormDefinitionGuid.
        /// </summary>
        Task<ImageFetchResponse> FetchFormImageAsync(FormGuid formGuid, FormTypeEnum formType, ImageGuid imageGuid);
        Task<ImageFetchResponse> FetchFormImageAsync(FormDefinitionGuid formGuid, FormTypeEnum formType, ImageGuid imageGuid);
        /// <summary>
        /// Site and map-marker images are keyed by image guid alone, with no form or form type.
        /// </summary>
        Task<ImageFetchResponse> FetchSiteImageAsync(ImageGuid imageGuid);
        Task<ImageFetchResponse> FetchMapMarkerImageAsync(ImageGuid imageGuid);
        Task<HttpCallMobileResult<UserDetailsResponse>> DetailsFetchAsync();
        /// <summary>
        /// Each sync group has its own request and response pair, so adding a synced entity means a
        /// new member here and in every implementation.
        /// </summary>
        Task<HttpCallMobileResult<ZoneConfigSyncResponse>> SyncZoneConfigAsync(ZoneConfigSyncRequest request);
        Task<HttpCallMobileResult<ProximityConfigSyncResponse>> SyncProximityConfigAsync(ProximityConfigSyncRequest request);
        Task<HttpCallMobileResult<UserConfigV2SyncResponse>> SyncUserConfigAsync(UserConfigV2SyncRequest request);
        Task<HttpCallMobileResult<CreditCardSyncResponse>> SyncCreditCardAsync(CreditCardSyncRequest syncLevel);
        Task<HttpCallMobileResult<VehicleSyncResponse>> SyncVehiclesAsync(VehicleSyncRequest syncLevel);
        Task<HttpCallMobileResult<SettingSyncResponse>> SyncSettingsAsync(SettingSyncRequest request);
        Task<HttpCallMobileResult<SessionSyncResponse>> SyncSessionsAsync(SessionSyncRequest request);
        Task<HttpCallMobileResult<SiteSyncResponse>> SyncSitesAsync(SiteSyncRequest request);
        Task<HttpCallMobileResult<BookingSyncResponse>> SyncBookingsAsync(BookingSyncRequest request);
        Task<HttpCallMobileResult<AlertSyncResponse>> SyncAlertsAsync(AlertSyncRequest request);
        Task<HttpCallMobileResult<AlertReadResponse>> AlertReadAsync(AlertGuid alertGuid);
        Task<HttpCallMobileResult<PermitSyncResponse>> SyncPermitsAsync(PermitSyncRequest request);
        Task<HttpCallMobileResult<DriverDeviceSyncResponse>> SyncDriverDevicesAsync(DriverDeviceSyncRequest request);
        Task<HttpCallMobileResult<NotificationReceiptResponse>> NotificationReceipt(NotificationReceiptGuid receiptGuid);
        /// <summary>
        /// SiteSearch takes decimal coordinates while ZoneMap and ZoneSearch take double, so a
        /// caller holding one type must convert before calling the other.
        /// </summary>
        Task<HttpCallMobileResult<SiteSearchV2Response>> SiteSearch(decimal lat, decimal lon, SiteSearchTypeEnum searchType);
        Task<HttpCallMobileResult<ZoneMapResponse>> ZoneMap(double lat, double lon);
        Task<HttpCallMobileResult<ZoneSearchResponse>> ZoneSearch(string zoneId, double lat, double lon);
        /// <summary>
        /// Looks zones up by a token string and returns the same ZoneSearchResponse as ZoneSearch,
        /// so both results can be handled by one code path.
        /// </summary>
        Task<HttpCallMobileResult<ZoneSearchResponse>> ZoneToken_Search(string zoneToken);
        Task<HttpCallMobileResult<SiteInfoResponse>> SiteInfoGet(SiteGuid siteGuid);
        Task<HttpCallMobileResult<VehicleAddResponse>> VehicleAdd(VehicleAddRequest request);
        /// <summary>
        /// First of the session start members; the NodaTime IClock parameter lets the caller choose
        /// the time source, for example a fixed clock in tests.
        /// </summary>
        Task<HttpCallMobileResult<SessionZonedProvisionalResponse>> SessionAddAsync(SessionCreateModel model, IClock clock);
        /// <summary>
        /// Takes the same SessionCreateModel as SessionAddAsync plus a PaymentTokenBase, the
        /// abstract payment token base type.
        /// </summary>
        Task<HttpCallMobileResult<SessionZonedProvisionalConfirmResponse>> SessionConfirmAsync(SessionCreateModel model, PaymentTokenBase paymentToken);
        /// <summary>
        /// Polls by SessionProvisionalGuid, a different identifier type from the SessionGuid used
        /// by the resend, attach and retry members.
        /// </summary>
        Task<HttpCallMobileResult<SessionZonedProvisionalPollResponse>> SessionPollAsync(SessionProvisionalGuid sessionProvisionalGuid);
        Task<HttpCallMobileResult<SessionResendReceiptResponse>> SessionResendReceiptAsync(SessionGuid sessionGuid);
        Task<HttpCallMobileResult<UserTermsAcceptedResponse>> UserTermsAccepted();
        /// <summary>
        /// Request and response are both typed messages, like the sync members.
        /// </summary>
        Task<HttpCallMobileResult<PhoneInfoResponse>> PhoneInfo(PhoneInfoRequest request);
        /// <summary>
        /// Handles control messages (serialized notifications a reply carries) as push notifications.
        /// </summary>
        Task ProcessControlMessages(List<string> controlMessages);
        /// <summary>
        /// Vehicle edit and remove each take a request message, while VehicleAdd above does the
        /// same with its own request type.
        /// </summary>
        Task<HttpCallMobileResult<VehicleEditResponse>> VehicleEdit(VehicleEditRequest request);
        Task<HttpCallMobileResult<VehicleRemoveResponse>> VehicleRemove(VehicleRemoveRequest request);
        /// <summary>
        /// Mirrors SessionAddAsync for extensions: model with a clock, then confirm with a payment
        /// token, then poll by SessionExtensionGuid.
        /// </summary>
        Task<HttpCallMobileResult<SessionZonedExtensionResponse>> SessionExtensionAsync(SessionExtensionModel model, IClock clock);
        Task<HttpCallMobileResult<SessionZonedExtensionConfirmResponse>> SessionExtensionConfirmAsync(SessionExtensionModel model, PaymentTokenBase paymentToken);
        Task<HttpCallMobileResult<SessionZonedExtensionPollResponse>> SessionExtensionPollAsync(SessionExtensionGuid sessionExtensionGuid);
        /// <summary>
        /// Links an existing session and vehicle by their two guids.
        /// </summary>
        Task<HttpCallMobileResult<SessionAttachVehicleResponse>> SessionAttachVehicleAsync(SessionGuid sessionGuid, VehicleGuid vehicleGuid);
        /// <summary>
        /// Retries payment for a session by guid, alongside Permit_Payment_Retry for permits.
        /// </summary>
        Task<HttpCallMobileResult<SessionPaymentRetryResponse>> SessionPaymentRetryAsync(SessionGuid sessionGuid);
        /// <summary>
        /// The upload content is a System.IO.Stream passed in by the caller, with the file name
        /// given separately and the target field identified by FormFieldGuid.
        /// </summary>
        Task<HttpCallMobileResult<FormImageUploadResponse>> FormImageUpload(FormDefinitionGuid formGuid, FormTypeEnum formType, FormFieldGuid fieldGuid, System.IO.Stream fileContent, string fileName);
        /// <summary>
        /// No arguments, so the account to delete is not passed in by the caller.
        /// </summary>
        Task<HttpCallMobileResult<UserDeleteResponse>> UserDeleteAsync();
        Task<HttpCallMobileResult<UserDetectionChangedResponse>> UserDetectionChanged();
        /// <summary>
        /// Takes the discount token as a plain string.
        /// </summary>
        Task<HttpCallMobileResult<DiscountTokenProcessResponse>> DiscountTokenProcess(string token);
        /// <summary>
        /// Two overloads return the same ZoneInfoResponse, one keyed by zone and one by session,
        /// chosen at compile time by the guid type passed.
        /// </summary>
        Task<HttpCallMobileResult<ZoneInfoResponse>> ZoneInfoGet(ZoneGuid zoneGuid);
        Task<HttpCallMobileResult<ZoneInfoResponse>> ZoneInfoGet(SessionGuid sessionGuid);
    }
}
