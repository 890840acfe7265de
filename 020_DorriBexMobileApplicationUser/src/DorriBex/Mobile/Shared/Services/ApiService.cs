/*
 * Builds the app's calls to its back-end API and returns each one's HTTP result wrapper. Most
 * public methods copy their arguments into a request message, then pass it to one of the two
 * private MakeRequest overloads. Those overloads stamp shared header fields on the message through
 * FillRequest, prefix the endpoint path with the ApiServiceUrl setting, and hand it to the
 * inherited PostAsync. Header values are read from the injected settings repository, app context
 * and app settings on every request; none are stored on this class. Three user-edit methods await
 * the reply and re-key its validation errors from request property names to edit-model property
 * names. Card adding, form image upload and the log uploads build their own addresses, and control
 * messages go to the push notification service.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Alert;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Config;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.Application.UserLib.Messages.DriverDevice;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;
using DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment;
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
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.CommonLib.Extensions;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;
using DorriBex.Mobile.CommonLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages;

namespace DorriBex.Mobile.Shared.Services;

/// <summary>
/// The four fields are set once in the constructor and only read afterwards, so every request takes
/// its token, user guid and URLs from whatever the settings repository reports at the moment the
/// call is made.
/// </summary>
[RegisterTransient<IApiService>]
public class ApiService : ApiServiceBase, IApiService
{
    /// <summary>
    /// Kept in addition to the copy given to the base class so that ProcessControlMessages can
    /// resolve the push notification service when it runs rather than at construction.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    private readonly IAppSettings _appSettings;
    /// <summary>
    /// Source of the API, log and upload base URLs and of the user token, user guid, install guid
    /// and notification token placed on requests.
    /// </summary>
    private readonly ISettingsRepository _settingsRepository;
    private readonly IAppContext _appContext;

    /// <summary>
    /// The logger goes only to the base class; the service provider goes both to the base class and
    /// into the field.
    /// </summary>
    public ApiService(
        IServiceProvider serviceProvider, IAppSettings appSettings, ILogger<ApiService> logger,
        ISettingsRepository settingsRepository, IAppContext appContext) : base(serviceProvider, logger)
    {
        _serviceProvider = serviceProvider;
        _appSettings = appSettings;
        _settingsRepository = settingsRepository;
        _appContext = appContext;
    }

    /// <summary>
    /// FillRequest runs before PostAsync so the header fields are set on the message that gets
    /// posted. Address example: with ApiServiceUrl equal to S and endpoint V1/Sync/Sites, the
    /// posted address is S/V1/Sync/Sites. A null ApiServiceUrl interpolates as an empty string,
    /// which leaves a bare /V1/Sync/Sites.
    /// </summary>
    private Task<HttpCallMobileResult<R>> MakeRequest<R,T>(string endpoint, T requestMessage) 
        where R : DorriBex.Common.Mobile.TransportLib.Messages.Base.MobileResponseMessageBase
        where T : DorriBex.Common.Mobile.TransportLib.Messages.Base.MobileRequestMessageBase
    {
        FillRequest(requestMessage);

        var endpointAddress = $"{_settingsRepository.ApiServiceUrl}/{endpoint}";
        return PostAsync<R,T>(endpointAddress, requestMessage);
    }
    
    /// <summary>
    /// Same steps as the two-argument overload, but forwards a timeout to PostAsync. In this class
    /// only the notification token registration, parking validation and both zone search calls use
    /// it, each passing 5000; every other call takes whatever timeout PostAsync uses by default.
    /// </summary>
    private Task<HttpCallMobileResult<R>> MakeRequest<R,T>(string endpoint, T requestMessage, int timeout) 
        where R : DorriBex.Common.Mobile.TransportLib.Messages.Base.MobileResponseMessageBase
        where T : DorriBex.Common.Mobile.TransportLib.Messages.Base.MobileRequestMessageBase
    {
        FillRequest(requestMessage);

        var endpointAddress = $"{_settingsRepository.ApiServiceUrl}/{endpoint}";
        return PostAsync<R,T>(endpointAddress, requestMessage, timeout);
    }

    /// <summary>
    /// Overwrites the six header fields whatever the caller set in them, so a caller-built request
    /// cannot choose its own token, user or culture. Several methods call this and then
    /// MakeRequest, which calls it again; the second pass rewrites the same fields from the same
    /// sources. CreditCardAdd calls it directly because it does not go through MakeRequest.
    /// </summary>
    private void FillRequest(DorriBex.Common.Mobile.TransportLib.Messages.Base.MobileRequestMessageBase message)
    {
        message.Token = _settingsRepository.User_Token;
        message.UserGuid = _settingsRepository.User_Guid;
        message.InstallId = _settingsRepository.InstallGuid;
        message.AppVersion = _appContext.Version;
        message.Culture = _appSettings.DeviceCulture;
        // OsType carries the Android value as an int, while sign-in and registration send the same
        // Android value as a Guid in their OS field.
        message.OsType = DorriBex.Common.Mobile.TransportLib.Enumerations.OperatingSystemTypeGuid.Android.ToInt();
    }

    /// <summary>
    /// Besides the credentials, the request carries the device details, the stored notification
    /// token and the device's local time zone id. Only the endpoint path distinguishes it from the
    /// other calls; the header still comes from FillRequest.
    /// </summary>
    public virtual Task<HttpCallMobileResult<UserSignInResponse>> UserSignIn(string email, string password)
    {
        var request = new UserSignInRequest
        {
            Email = email,
            Password = password,
            DeviceDetails = _appContext.DeviceDetails,
            NotificationToken = _settingsRepository.NotificationToken_Token,
            OS = DorriBex.Common.Mobile.TransportLib.Enumerations.OperatingSystemTypeGuid.Android.ToGuid(),
            CurrentIanaTimezone = TimeZoneInfo.Local.Id,
        };
        return MakeRequest<UserSignInResponse, UserSignInRequest>("V1/Authentication/SignIn", request);
    }

    public virtual Task<HttpCallMobileResult<UserPasswordResetResponse>> PasswordReset(string email)
    {
        var request = new UserPasswordResetRequest
        {
            Email = email
        };
        return MakeRequest<UserPasswordResetResponse, UserPasswordResetRequest>("V1/Authentication/PasswordReset", request);
    }
    
    /// <summary>
    /// The model's Address and Suburb fields go to Address1 and Address2, and its country and
    /// salutation guids go to Country and Salutation. AutoDetection is always false here, and the
    /// age is sent both as Age and as a derived DateOfBirth.
    /// </summary>
    public virtual Task<HttpCallMobileResult<UserRegisterResponse>> UserRegister(RegisterModel model)
    {
        var request = new UserRegisterRequest
        {
            Email = model.EmailAddress,
            Password = model.Password,
            OS = DorriBex.Common.Mobile.TransportLib.Enumerations.OperatingSystemTypeGuid.Android.ToGuid(),

            Country = model.Country_Guid,
            Salutation = model.Salutation_Guid,
            GivenName = model.GivenName,
            Surname = model.Surname,
            Address1 = model.Address,
            Address2 = model.Suburb,
            PostCode = model.PostCode,
            State = model.State,
            PhoneNumber = model.PhoneNumber,
            DeviceDetails = _appContext.DeviceDetails,
            NotificationToken = _settingsRepository.NotificationToken_Token,
            AutoDetection = false,
            CurrentIanaTimezone = TimeZoneInfo.Local.Id,
            Age = (int)model.Age,
        };
        // The birth date is derived from the local clock by going back Age whole years from today.
        // For example, with Age 30 the result is today's month and day 30 years earlier.
        // DateTime.AddYears turns 29 February into 28 February when the target year is not a leap
        // year.
        request.DateOfBirth = NodaTime.LocalDate.FromDateTime(DateTime.Now.AddYears(-(int)model.Age));
        return MakeRequest<UserRegisterResponse, UserRegisterRequest>("V1/Authentication/Register", request);
    }
    
    /// <summary>
    /// This sync method and the ones after it forward a request the caller built. They add only the
    /// header, through MakeRequest, and the endpoint path.
    /// </summary>
    public virtual Task<HttpCallMobileResult<SettingSyncResponse>> SyncSettingsAsync(SettingSyncRequest request)
    {
        return MakeRequest<SettingSyncResponse,SettingSyncRequest>("V1/Sync/Settings", request);
    }
    
    public virtual Task<HttpCallMobileResult<SessionSyncResponse>> SyncSessionsAsync(SessionSyncRequest request)
    {
        return MakeRequest<SessionSyncResponse,SessionSyncRequest>("V1/Sync/Sessions", request);
    }
    
    public virtual Task<HttpCallMobileResult<SiteSyncResponse>> SyncSitesAsync(SiteSyncRequest request)
    {
        return MakeRequest<SiteSyncResponse,SiteSyncRequest>("V1/Sync/Sites", request);
    }
    
    public virtual Task<HttpCallMobileResult<BookingSyncResponse>> SyncBookingsAsync(BookingSyncRequest request)
    {
        return MakeRequest<BookingSyncResponse,BookingSyncRequest>("V1/Sync/Bookings", request);
    }
    
    public virtual Task<HttpCallMobileResult<AlertSyncResponse>> SyncAlertsAsync(AlertSyncRequest request)
    {
        return MakeRequest<AlertSyncResponse,AlertSyncRequest>("V1/Sync/Alerts", request);
    }
    
    public virtual Task<HttpCallMobileResult<PermitSyncResponse>> SyncPermitsAsync(PermitSyncRequest request)
    {
        return MakeRequest<PermitSyncResponse,PermitSyncRequest>("V1/Sync/Permits", request);
    }
    
    public virtual Task<HttpCallMobileResult<DriverDeviceSyncResponse>> SyncDriverDevicesAsync(DriverDeviceSyncRequest request)
    {
        return MakeRequest<DriverDeviceSyncResponse,DriverDeviceSyncRequest>("V1/Sync/DriverDevices", request);
    }
    
    public virtual Task<HttpCallMobileResult<CreditCardSyncResponse>> SyncCreditCardAsync(CreditCardSyncRequest request)
    {
        return MakeRequest<CreditCardSyncResponse,CreditCardSyncRequest>("V1/Sync/CreditCard", request);
    }
    
    /// <summary>
    /// Vehicle sync posts to the UserVehicle path rather than a plural Vehicles path like the
    /// neighbouring sync calls.
    /// </summary>
    public virtual Task<HttpCallMobileResult<VehicleSyncResponse>> SyncVehiclesAsync(VehicleSyncRequest request)
    {
        return MakeRequest<VehicleSyncResponse,VehicleSyncRequest>("V1/Sync/UserVehicle", request);
    }

    /// <summary>
    /// DetectionState is fixed at AutomaticWithRationaleAccepted whatever the model holds, and
    /// DateOfBirth is derived from Age the same way as in UserRegister. The phone number goes out
    /// as Mobile.
    /// </summary>
    public virtual async Task<HttpCallMobileResult<UserDetailsChangeResponse>> DetailsUpdateAsync(DetailsEditModel model)
    {
        var request = new UserDetailsChangeRequest
        {
            Address1 = model.Address,
            Address2 = model.Suburb,
            Country = model.Country_Guid,
            GivenName = model.GivenName,
            PostCode = model.PostCode,
            Salutation = model.Salutation_Guid,
            State = model.State,
            Surname = model.Surname,
            DetectionState = DorriBex.Common.Mobile.Application.UserLib.Enumerations.DetectionStateEnum.AutomaticWithRationaleAccepted,
            DateOfBirth = NodaTime.LocalDate.FromDateTime(DateTime.Now.AddYears(-(int)model.Age)),
            Mobile = model.PhoneNumber
        };
        var response = await MakeRequest<UserDetailsChangeResponse, UserDetailsChangeRequest>("V1/User/Details/Change", request);

        // If the call produced no Response object, the result is returned as it came back. Error
        // keys are touched only when the response has at least one validation error.
        if (response.Response != null)
        {
            if (response.Response.ValidationErrors != null && response.Response.ValidationErrors.Count > 0)
            {
                // Each call pairs a request-side property name with the edit model's name for the
                // same value: Address1 with Address, Address2 with Suburb, Country with
                // Country_Guid, Salutation with Salutation_Guid and Mobile with PhoneNumber.
                // GivenName, Surname, PostCode and State need no pair because both sides use the
                // same name.
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserDetailsChangeRequest.Address1), nameof(DetailsEditModel.Address));
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserDetailsChangeRequest.Address2), nameof(DetailsEditModel.Suburb));
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserDetailsChangeRequest.Country), nameof(DetailsEditModel.Country_Guid));
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserDetailsChangeRequest.Salutation), nameof(DetailsEditModel.Salutation_Guid));
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserDetailsChangeRequest.Mobile), nameof(DetailsEditModel.PhoneNumber));
                // The model holds an age, not a birth date, so errors reported against DateOfBirth
                // are paired with Age.
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserDetailsChangeRequest.DateOfBirth), nameof(DetailsEditModel.Age));
            }
        }

        return response;
    }

    /// <summary>
    /// Only PasswordOld is re-keyed, to PasswordCurrent. PasswordNew already has the same name on
    /// the request and on PasswordChangeModel, so errors about it need no pair.
    /// </summary>
    public virtual async Task<HttpCallMobileResult<UserPasswordChangeResponse>> PasswordChangeAsync(PasswordChangeModel model)
    {
        var request = new UserPasswordChangeRequest
        {
            PasswordOld = model.PasswordCurrent,
            PasswordNew = model.PasswordNew
        };
        var response = await MakeRequest<UserPasswordChangeResponse, UserPasswordChangeRequest>("V1/User/Password/Change", request);

        if (response.Response != null)
        {
            if (response.Response.ValidationErrors != null && response.Response.ValidationErrors.Count > 0)
            {
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserPasswordChangeRequest.PasswordOld), nameof(PasswordChangeModel.PasswordCurrent));
            }
        }

        return response;
    }

    /// <summary>
    /// The model's Email goes out as EmailNew, and errors returned under EmailNew are paired back
    /// with Email.
    /// </summary>
    public virtual async Task<HttpCallMobileResult<UserEmailChangeResponse>> EmailChangeAsync(EmailChangeModel model)
    {
        var request = new UserEmailChangeRequest
        {
            EmailNew = model.Email
        };
        var response = await MakeRequest<UserEmailChangeResponse, UserEmailChangeRequest>("V1/User/Email/Change", request);

        if (response.Response != null)
        {
            if (response.Response.ValidationErrors != null && response.Response.ValidationErrors.Count > 0)
            {
                response.Response.ValidationErrors.ChangeKey(nameof(DorriBex.Common.Mobile.Application.UserLib.Messages.User.UserEmailChangeRequest.EmailNew), nameof(EmailChangeModel.Email));
            }
        }

        return response;
    }
    
    /// <summary>
    /// SupportsConfirm is always true. IsConfirm carries the caller's flag, so the same endpoint is
    /// called both with and without confirmation depending on that argument.
    /// </summary>
    public virtual Task<HttpCallMobileResult<CreditCardRemoveResponse>> CreditCardRemoveAsync(CardGuid guid, bool confirm)
    {
        var request = new CreditCardRemoveRequest
        {
            Guid = guid,
            SupportsConfirm = true,
            IsConfirm = confirm
        };
        return MakeRequest<CreditCardRemoveResponse, CreditCardRemoveRequest>("V1/CreditCard/Remove", request);
    }
    
    public virtual Task<HttpCallMobileResult<CreditCardDefaultResponse>> CreditCardDefaultAsync(CardGuid guid)
    {
        var request = new CreditCardDefaultRequest
        {
            Guid = guid
        };
        return MakeRequest<CreditCardDefaultResponse, CreditCardDefaultRequest>("V1/CreditCard/Default", request);
    }
    
    /// <summary>
    /// The caller's request is posted as given, apart from the header fields that MakeRequest
    /// overwrites.
    /// </summary>
    public virtual Task<HttpCallMobileResult<SiteCreditCardUpdateResponse>> SiteCreditCardUpdateAsync(DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard.SiteCreditCardUpdateRequest request)
    {
        return MakeRequest<SiteCreditCardUpdateResponse,SiteCreditCardUpdateRequest>("V1/CreditCard/Site/Update", request);
    }
    
    /// <summary>
    /// Sends the given token along with the device details and the local time zone id to a V2 path,
    /// using the timeout overload with 5000.
    /// </summary>
    public virtual Task<HttpCallMobileResult<NotificationTokenRegistrationV2Response>> RegisterNotificationTokenAsync(string token)
    {
        var request = new NotificationTokenRegistrationV2Request
        {
            NotificationToken = token,
            DeviceDetails = _appContext.DeviceDetails,
            CurrentIanaTimezone = TimeZoneInfo.Local.Id
        };
        return MakeRequest<NotificationTokenRegistrationV2Response, NotificationTokenRegistrationV2Request>("V2/Notification/RegisterToken", request, 5000);
    }
    
    /// <summary>
    /// The scanned code text is sent as ValidationData together with the session it applies to,
    /// using the timeout overload.
    /// </summary>
    public virtual Task<HttpCallMobileResult<ParkingValidationResponse>> ValidateParkingAsync(string qrCode, SessionGuid sessionGuid)
    {
        var request = new ParkingValidationRequest
        {
            ValidationData = qrCode,
            SessionGuid = sessionGuid
        };
        return MakeRequest<ParkingValidationResponse, ParkingValidationRequest>("V1/ParkingValidation/Validate", request, 5000);
    }
    
    /// <summary>
    /// The result is awaited and then returned unchanged; no validation keys are remapped here.
    /// </summary>
    public virtual async Task<HttpCallMobileResult<SessionTransferResponse>> TransferSessionAsync(DorriBex.Mobile.Application.User.Common.Models.Session.SessionTransferRequestModel model)
    {
        var request = new SessionTransferRequest
        {
            RecipientDorriBexId = model.RecipientDorriBexId,
            SessionId = model.SessionId
        };

        var response = await MakeRequest<SessionTransferResponse, SessionTransferRequest>("V1/SessionTransfer/Initiate", request);

        return response;
    }
    
    /// <summary>
    /// The model's Result is sent as the request's Option for the given transfer guid.
    /// </summary>
    public virtual async Task<HttpCallMobileResult<SessionTransferProcessResponse>> NotifySessionTransferResultAsync(DorriBex.Mobile.Application.User.Common.Models.Session.SessionTransferProcessModel model)
    {
        var request = new SessionTransferProcessRequest
        {
            SessionTransferGuid = model.SessionTransferGuid,
            Option = model.Result
        };

        var response = await MakeRequest<SessionTransferProcessResponse, SessionTransferProcessRequest>("V1/SessionTransfer/Process", request);

        return response;
    }

    /// <summary>
    /// Sends only the site guid. The matching submit method posts a caller-built request to the
    /// Form/Submit path.
    /// </summary>
    public virtual Task<HttpCallMobileResult<UserBookingFormResponse>> UserBookingForm_Get(SiteGuid siteGuid)
    {
        var request = new UserBookingFormRequest
        {
            SiteGuid = siteGuid
        };
        return MakeRequest<UserBookingFormResponse, UserBookingFormRequest>("V1/MobileUserBooking/Form/Get", request);
    }
    
    public virtual Task<HttpCallMobileResult<UserBookingFormSubmitResponse>> UserBookingForm_Submit(UserBookingFormSubmitRequest request)
    {
        return MakeRequest<UserBookingFormSubmitResponse, UserBookingFormSubmitRequest>("V1/MobileUserBooking/Form/Submit", request);
    }
    
    /// <summary>
    /// Unlike most neighbouring methods, this one and Booking_Cancel are not virtual, so a subclass
    /// cannot override them.
    /// </summary>
    public Task<HttpCallMobileResult<BookingDetailResponse>> BookingDetail_Get(BookingGuid bookingGuid)
    {
        var request = new BookingDetailRequest { Guid = bookingGuid };
        return MakeRequest<BookingDetailResponse, BookingDetailRequest>("V1/Booking/Get", request);
    }
    
    public Task<HttpCallMobileResult<BookingCancelResponse>> Booking_Cancel(BookingGuid bookingGuid)
    {
        var request = new BookingCancelRequest { Guid = bookingGuid };
        return MakeRequest<BookingCancelResponse, BookingCancelRequest>("V1/Booking/Cancel", request);
    }

    /// <summary>
    /// Both the site and the specific permit form guid are sent; each is needed to pick the form.
    /// </summary>
    public virtual Task<HttpCallMobileResult<PermitFormResponse>> PermitForm_Get(SiteGuid siteGuid, PermitFormGuid permitFormGuid)
    {
        var request = new PermitFormRequest
        {
            SiteGuid = siteGuid,
            PermitFormGuid = permitFormGuid,
        };
        return MakeRequest<PermitFormResponse, PermitFormRequest>("V1/Permit/Form/Get", request);
    }

    public virtual Task<HttpCallMobileResult<PermitFormSubmitResponse>> PermitForm_Submit(PermitFormSubmitRequest request)
    {
        return MakeRequest<PermitFormSubmitResponse, PermitFormSubmitRequest>("V1/Permit/Form/Submit", request);
    }
    
    public virtual Task<HttpCallMobileResult<PermitDetailResponse>> PermitDetail_Get(PermitGuid permitGuid)
    {
        var request = new PermitDetailRequest { Guid = permitGuid };
        return MakeRequest<PermitDetailResponse, PermitDetailRequest>("V1/Permit/Get", request);
    }

    public virtual Task<HttpCallMobileResult<PermitCancelResponse>> Permit_Cancel(PermitGuid permitGuid)
    {
        var request = new PermitCancelRequest { Guid = permitGuid };
        return MakeRequest<PermitCancelResponse, PermitCancelRequest>("V1/Permit/Cancel", request);
    }

    /// <summary>
    /// Posts to a separate Renew/Cancel path, distinct from the plain permit cancel above, with the
    /// same single guid.
    /// </summary>
    public virtual Task<HttpCallMobileResult<PermitRenewCancelResponse>> Permit_Renew_Cancel(PermitGuid permitGuid)
    {
        var request = new PermitRenewCancelRequest { Guid = permitGuid };
        return MakeRequest<PermitRenewCancelResponse, PermitRenewCancelRequest>("V1/Permit/Renew/Cancel", request);
    }
    
    public virtual Task<HttpCallMobileResult<PermitPaymentRetryResponse>> Permit_Payment_Retry(PermitGuid permitGuid)
    {
        var request = new PermitPaymentRetryRequest { Guid = permitGuid };
        return MakeRequest<PermitPaymentRetryResponse, PermitPaymentRetryRequest>("V1/Permit/Payment/Retry", request);
    }

    /// <summary>
    /// The request always carries Version 3. The returned response is what CreditCardAdd later
    /// reads its target URL from.
    /// </summary>
    public virtual Task<HttpCallMobileResult<CreditCardCredentialsResponse>> CreditCardCredentialsGet()
    {
        var request = new CreditCardCredentialsRequest
        {
            Version = 3
        };
        return MakeRequest<CreditCardCredentialsResponse, CreditCardCredentialsRequest>("V1/CreditCard/CreditCardCredentials", request);
    }
    
    /// <summary>
    /// Zone, proximity and user config sync each forward a caller-built request; the user config
    /// call uses a V2 path.
    /// </summary>
    public Task<HttpCallMobileResult<ZoneConfigSyncResponse>> SyncZoneConfigAsync(ZoneConfigSyncRequest request)
    {
        return MakeRequest<ZoneConfigSyncResponse, ZoneConfigSyncRequest>("V1/Sync/ZoneConfig", request);
    }
    public Task<HttpCallMobileResult<ProximityConfigSyncResponse>> SyncProximityConfigAsync(ProximityConfigSyncRequest request)
    {
        return MakeRequest<ProximityConfigSyncResponse, ProximityConfigSyncRequest>("V1/Sync/ProximityConfig", request);
    }
    
    public Task<HttpCallMobileResult<UserConfigV2SyncResponse>> SyncUserConfigAsync(UserConfigV2SyncRequest request)
    {
        return MakeRequest<UserConfigV2SyncResponse, UserConfigV2SyncRequest>("V2/Sync/UserConfig", request);
    }
    
    /// <summary>
    /// The request has no fields of its own; only the header from FillRequest identifies whose
    /// details to return.
    /// </summary>
    public Task<HttpCallMobileResult<UserDetailsResponse>> DetailsFetchAsync()
    {
        var request = new UserDetailsRequest();
        return MakeRequest<UserDetailsResponse, UserDetailsRequest>("V1/User/Details/Fetch", request);
    }

    /// <summary>
    /// Localisation sync posts to the V2 LocStrings path.
    /// </summary>
    public Task<HttpCallMobileResult<LocalisationSyncResponse>> SyncLocalisationAsync(LocalisationSyncRequest request)
    {
        return MakeRequest<LocalisationSyncResponse, LocalisationSyncRequest>("V2/Sync/LocStrings", request);
    }
    
    public virtual Task<HttpCallMobileResult<NotificationReceiptResponse>> NotificationReceipt(NotificationReceiptGuid receiptGuid)
    {
        // The request is built inline and holds only the receipt guid.
        return MakeRequest<NotificationReceiptResponse, NotificationReceiptRequest> ("V1/Notification/NotificationReceipt", new NotificationReceiptRequest
        {
            ReceiptGuid = receiptGuid,
        });
    }
    
    /// <summary>
    /// Only the email address is sent; no password or profile data.
    /// </summary>
    public Task<HttpCallMobileResult<UserRegisterCheckResponse>> UserRegister_Check(string emailAddress)
    {
        var request = new UserRegisterCheckRequest
        {
            Email = emailAddress,
        };
        return MakeRequest<UserRegisterCheckResponse, UserRegisterCheckRequest>("V1/Authentication/Register/Check", request);
    }
    
    /// <summary>
    /// FillRequest runs here and again inside MakeRequest, so the header ends up holding the values
    /// read on the second pass.
    /// </summary>
    public Task<HttpCallMobileResult<VehicleAddResponse>> VehicleAdd(VehicleAddRequest request)
    {
        FillRequest(request);
        return MakeRequest<VehicleAddResponse, VehicleAddRequest>("V1/Vehicle/Add", request);
    }
    
    public Task<HttpCallMobileResult<AlertReadResponse>> AlertReadAsync(AlertGuid alertGuid)
    {
        // AlertReadAsync, VehicleEdit, VehicleRemove and UserDeleteAsync follow the same pattern
        // of an explicit FillRequest followed by MakeRequest.
        var request = new AlertReadRequest { Guid = alertGuid };
        FillRequest(request);
        return MakeRequest<AlertReadResponse, AlertReadRequest>("V1/Alert/Read", request);
    }
    
    public Task<HttpCallMobileResult<VehicleEditResponse>> VehicleEdit(VehicleEditRequest request)
    {
        FillRequest(request);
        return MakeRequest<VehicleEditResponse, VehicleEditRequest>("V1/Vehicle/Edit", request);
    }
    
    public Task<HttpCallMobileResult<VehicleRemoveResponse>> VehicleRemove(VehicleRemoveRequest request)
    {
        FillRequest(request);
        return MakeRequest<VehicleRemoveResponse, VehicleRemoveRequest>("V1/Vehicle/Remove", request);
    }
    
    /// <summary>
    /// The address comes from credentials.Url, not from ApiServiceUrl, so the caller must first
    /// call CreditCardCredentialsGet and pass its response. A null credentials argument throws a
    /// NullReferenceException before anything is sent. FillRequest is called here because this path
    /// does not go through MakeRequest.
    /// </summary>
    public Task<HttpCallMobileResult<CreditCardAddResponse>> CreditCardAdd(CreditCardCredentialsResponse credentials, CreditCardAddRequest requestMessage)
    {
        FillRequest(requestMessage);
        return PostAsync<CreditCardAddResponse, CreditCardAddRequest>(credentials.Url, requestMessage);
    }
    
    public Task<HttpCallMobileResult<UserDeleteResponse>> UserDeleteAsync()
    {
        var request = new UserDeleteRequest();
        FillRequest(request);
        return MakeRequest<UserDeleteResponse, UserDeleteRequest>("V1/User/Delete", request);
    }
    
    /// <summary>
    /// No request message exists here, so FillRequest does not run. The user guid from settings
    /// travels in the path that FormImage_EndPoint_Upload builds with the form, type and field. The
    /// stream and file name go to the base upload helper.
    /// </summary>
    public Task<HttpCallMobileResult<FormImageUploadResponse>> FormImageUpload(FormDefinitionGuid formGuid, DorriBex.Common.Mobile.Application.UserLib.Enumerations.FormTypeEnum formType, FormFieldGuid fieldGuid, Stream fileContent, string fileName)
    {
        var endpointAddress = _settingsRepository.ApiServiceUrl + "/" + DorriBex.Common.Mobile.Application.UserLib.Constants.EndPoints.FormImage_EndPoint_Upload(_settingsRepository.User_Guid, formGuid, formType, fieldGuid);
        return UploadFormImageFileAsync(endpointAddress, fileContent, fileName);
    }
    
    /// <summary>
    /// Each log upload has its own configured base URL plus a fixed suffix. String concatenation
    /// treats a null setting as empty, which would leave only the suffix, such as /Detection.
    /// </summary>
    public Task<FileUploadResult> UploadDetectionLogFile(string file)
    {
        var endpointAddress = _settingsRepository.DetectionLogUrl + "/Detection";
        return UploadFileAsync(endpointAddress, file);
    }
    
    public Task<FileUploadResult> UploadLogFile(string file)
    {
        var endpointAddress = _settingsRepository.DiagnosticLogUploadUrl + "/User";
        return UploadFileAsync(endpointAddress, file);
    }

    public Task<FileUploadResult> UploadEventLogFile(string file)
    {
        var endpointAddress = _settingsRepository.EventLogUploadUrl + "/User/Event";
        return UploadFileAsync(endpointAddress, file);
    }
    
    /// <summary>
    /// The V1 search takes three separate flags. The V2 overload below takes a single search-type
    /// enum and converts it to a Guid for the request.
    /// </summary>
    public Task<HttpCallMobileResult<SiteSearchResponse>> SiteSearch(decimal lat, decimal lon, bool bookingOnly, bool includeOnStreet, bool includeOffStreet)
    {
        var request = new SiteSearchRequest
        {
            Lat = lat,
            Lon = lon,
            BookingOnly = bookingOnly,
            IncludeOnStreet = includeOnStreet,
            IncludeOffStreet = includeOffStreet,
        };
        return MakeRequest<SiteSearchResponse, SiteSearchRequest>("V1/Site/Search", request);
    }
    
    public Task<HttpCallMobileResult<SiteSearchV2Response>> SiteSearch(decimal lat, decimal lon, DorriBex.Common.Mobile.Application.UserLib.Enumerations.SiteSearchTypeEnum searchType)
    {
        var request = new SiteSearchV2Request
        {
            Lat = lat,
            Lon = lon,
            Type = DorriBex.Common.Mobile.Application.UserLib.Enumerations.SiteSearchTypeExtensions.ToGuid(searchType)
        };
        return MakeRequest<SiteSearchV2Response, SiteSearchV2Request>("V2/Site/Search", request);
    }
    
    /// <summary>
    /// Zone calls take double coordinates, while the site searches take decimal ones.
    /// </summary>
    public Task<HttpCallMobileResult<ZoneMapResponse>> ZoneMap(double lat, double lon)
    {
        var request = new ZoneMapRequest
        {
            Lat = lat,
            Lon = lon
        };
        return MakeRequest<ZoneMapResponse, ZoneMapRequest>("V1/Zone/Map", request);
    }

    /// <summary>
    /// Searches by token alone and sends 0.0 for both coordinates. ZoneSearch posts to the same
    /// endpoint with a zone id and real coordinates instead of a token.
    /// </summary>
    public Task<HttpCallMobileResult<ZoneSearchResponse>> ZoneToken_Search(string zoneToken)
    {
        var request = new ZoneSearchRequest
        {
            ZoneToken = zoneToken,
            Lat = 0.0,
            Lon = 0.0
        };
        return MakeRequest<ZoneSearchResponse, ZoneSearchRequest>("V1/Zone/Search", request, 5000);
    }
    
    public Task<HttpCallMobileResult<ZoneSearchResponse>> ZoneSearch(string zoneId, double lat, double lon)
    {
        var request = new ZoneSearchRequest
        {
            ZoneId = zoneId,
            Lat = lat,
            Lon = lon
        };
        return MakeRequest<ZoneSearchResponse, ZoneSearchRequest>("V1/Zone/Search", request, 5000);
    }
    
    /// <summary>
    /// Site info uses a V2 path; zone info below uses V1.
    /// </summary>
    public Task<HttpCallMobileResult<SiteInfoResponse>> SiteInfoGet(SiteGuid siteGuid)
    {
        var request = new SiteInfoRequest { SiteGuid = siteGuid };
        return MakeRequest<SiteInfoResponse, SiteInfoRequest>("V2/Site/Info", request);
    }
    
    /// <summary>
    /// The two ZoneInfoGet overloads post the same request type to the same endpoint. This one sets
    /// only ZoneGuid and the next sets only SessionGuid, leaving the other at its default.
    /// </summary>
    public Task<HttpCallMobileResult<ZoneInfoResponse>> ZoneInfoGet(ZoneGuid zoneGuid)
    {
        var request = new ZoneInfoRequest { ZoneGuid = zoneGuid };
        return MakeRequest<ZoneInfoResponse, ZoneInfoRequest>("/V1/Zone/Info", request);
    }
    
    public Task<HttpCallMobileResult<ZoneInfoResponse>> ZoneInfoGet(SessionGuid sessionGuid)
    {
        var request = new ZoneInfoRequest { SessionGuid = sessionGuid };
        return MakeRequest<ZoneInfoResponse, ZoneInfoRequest>("/V1/Zone/Info", request);
    }

    /// <summary>
    /// First step of creating a zoned session. The model works out the duration against the
    /// supplied clock, and the value is cast to int minutes. model.Vehicle must be non-null or
    /// building the request throws. Confirmation and polling follow through SessionConfirmAsync and
    /// SessionPollAsync.
    /// </summary>
    public Task<HttpCallMobileResult<SessionZonedProvisionalResponse>> SessionAddAsync(SessionCreateModel model, NodaTime.IClock clock)
    {
        var request = new SessionZonedProvisionalRequest
        {
            ZoneGuid = model.ZoneGuid,
            BayNumber = model.BayNumber,
            Discount = model.Discount,
            DurationInMinutes = (int)model.EffectiveDurationInMinutes(clock),
            VehicleGuid = model.Vehicle.Guid,
            ParkAgainSessionGuid = model.ParkAgainSessionGuid
        };
        FillRequest(request);

        return MakeRequest<SessionZonedProvisionalResponse, SessionZonedProvisionalRequest>("V2/Session/Zoned/Provisional", request);
    }
    
    /// <summary>
    /// Reads SessionProvisionalGuid from the model, so the model must have that guid set before
    /// this call. The AlarmType enum's numeric value is sent as AlarmMinutes, so those member
    /// values are what the server receives.
    /// </summary>
    public Task<HttpCallMobileResult<SessionZonedProvisionalConfirmResponse>> SessionConfirmAsync(SessionCreateModel model, PaymentTokenBase paymentToken)
    {
        var request = new SessionZonedProvisionalConfirmRequest
        {
            SessionProvisionalGuid = model.SessionProvisionalGuid,
            PaymentToken = paymentToken,
            AlarmMinutes = (long)model.AlarmType
        };
        FillRequest(request);

        return MakeRequest<SessionZonedProvisionalConfirmResponse, SessionZonedProvisionalConfirmRequest>("V2/Session/Zoned/Provisional/Confirm", request);
    }

    /// <summary>
    /// Sends only the token text; FillRequest then runs a second time inside MakeRequest.
    /// </summary>
    public Task<HttpCallMobileResult<DiscountTokenProcessResponse>> DiscountTokenProcess(string token)
    {
        var request = new DiscountTokenProcessRequest
        {
            DiscountToken = token
        };
        FillRequest(request);

        return MakeRequest<DiscountTokenProcessResponse, DiscountTokenProcessRequest>("/V1/Discount/Token/Process", request);
    }


    /// <summary>
    /// Polls the provisional session by the guid used in the confirm step.
    /// </summary>
    public Task<HttpCallMobileResult<SessionZonedProvisionalPollResponse>> SessionPollAsync(SessionProvisionalGuid sessionProvisionalGuid)
    {
        var request = new SessionZonedProvisionalPollRequest { SessionProvisionalGuid = sessionProvisionalGuid };
        FillRequest(request);

        return MakeRequest<SessionZonedProvisionalPollResponse, SessionZonedProvisionalPollRequest>("V2/Session/Zoned/Provisional/Poll", request);
    }
    
    /// <summary>
    /// Identifies the session by guid alone.
    /// </summary>
    public Task<HttpCallMobileResult<SessionResendReceiptResponse>> SessionResendReceiptAsync(SessionGuid sessionGuid)
    {
        var request = new SessionResendReceiptRequest { SessionGuid = sessionGuid };
        FillRequest(request);

        return MakeRequest<SessionResendReceiptResponse, SessionResendReceiptRequest>("V1/Session/Receipt/Resend", request);
    }

    /// <summary>
    /// Carries no fields beyond the header that FillRequest sets.
    /// </summary>
    public Task<HttpCallMobileResult<UserTermsAcceptedResponse>> UserTermsAccepted()
    {
        var request = new UserTermsAcceptedRequest();
        FillRequest(request);

        return MakeRequest<UserTermsAcceptedResponse, UserTermsAcceptedRequest>("V1/User/TermsAccepted", request);
    }
    
    /// <summary>
    /// Always reports AutomaticWithRationaleAccepted, the same fixed value DetailsUpdateAsync
    /// sends.
    /// </summary>
    public Task<HttpCallMobileResult<UserDetectionChangedResponse>> UserDetectionChanged()
    {
        var request = new UserDetectionChangedRequest {DetectionState = DorriBex.Common.Mobile.Application.UserLib.Enumerations.DetectionStateEnum.AutomaticWithRationaleAccepted };
        FillRequest(request);

        return MakeRequest<UserDetectionChangedResponse, UserDetectionChangedRequest>("V1/User/DetectionChanged", request);
    }
    
    /// <summary>
    /// The caller's request is posted after its header is filled.
    /// </summary>
    public Task<HttpCallMobileResult<PhoneInfoResponse>> PhoneInfo(PhoneInfoRequest request)
    {
        FillRequest(request);
        return MakeRequest<PhoneInfoResponse, PhoneInfoRequest>("V1/Phone/Info", request);
    }

    /// <summary>
    /// Each control message is a serialized notification, processed as one that came by push.
    /// </summary>
    public Task ProcessControlMessages(List<string> controlMessages)
    {
        // GetRequiredService throws if no IPushNotificationService is registered. Messages are
        // processed one after another in list order on the calling thread. An empty list does
        // nothing, and a null list throws. The method returns an already completed task because
        // all work is done before it returns.
        var pushNotificationService = _serviceProvider.GetRequiredService<IPushNotificationService>();
        foreach (var controlMessage in controlMessages)
        {
            pushNotificationService.ProcessNotification(controlMessage);
        }
        return Task.CompletedTask;
    }
    
    /// <summary>
    /// Mirrors the session add flow: this request, then SessionExtensionConfirmAsync with the
    /// extension guid, then SessionExtensionPollAsync. The model computes the extension length
    /// against the supplied clock, and the result is cast to int minutes.
    /// </summary>
    public Task<HttpCallMobileResult<SessionZonedExtensionResponse>> SessionExtensionAsync(SessionExtensionModel model, NodaTime.IClock clock)
    {
        var request = new SessionZonedExtensionRequest
        {
            SessionGuid = model.SessionGuid,
            ExtensionDurationInMinutes = (int)model.EffectiveDurationInMinutes(clock)
        };
        FillRequest(request);

        return MakeRequest<SessionZonedExtensionResponse, SessionZonedExtensionRequest>("V2/Session/Zoned/Extension", request);
    }
    
    /// <summary>
    /// Needs a model whose SessionExtensionGuid is already set. AlarmType is sent by its numeric
    /// value, as in SessionConfirmAsync.
    /// </summary>
    public Task<HttpCallMobileResult<SessionZonedExtensionConfirmResponse>> SessionExtensionConfirmAsync(SessionExtensionModel model, PaymentTokenBase paymentToken)
    {
        var request = new SessionZonedExtensionConfirmRequest
        {
            SessionExtensionGuid = model.SessionExtensionGuid,
            PaymentToken = paymentToken,
            AlarmMinutes = (long)model.AlarmType
        };
        FillRequest(request);

        return MakeRequest<SessionZonedExtensionConfirmResponse, SessionZonedExtensionConfirmRequest>("V2/Session/Zoned/Extension/Confirm", request);
    }
    
    /// <summary>
    /// Polls by the extension guid used in the confirm step.
    /// </summary>
    public Task<HttpCallMobileResult<SessionZonedExtensionPollResponse>> SessionExtensionPollAsync(SessionExtensionGuid sessionExtensionGuid)
    {
        var request = new SessionZonedExtensionPollRequest { SessionExtensionGuid = sessionExtensionGuid };
        FillRequest(request);

        return MakeRequest<SessionZonedExtensionPollResponse, SessionZonedExtensionPollRequest>("V2/Session/Zoned/Extension/Poll", request);
    }
    
    /// <summary>
    /// There is no explicit FillRequest here, but MakeRequest still fills the header.
    /// </summary>
    public Task<HttpCallMobileResult<SessionAttachVehicleResponse>> SessionAttachVehicleAsync(SessionGuid sessionGuid, VehicleGuid vehicleGuid)
    {
        var request = new SessionAttachVehicleRequest { SessionGuid = sessionGuid, VehicleGuid = vehicleGuid };
        
        return MakeRequest<SessionAttachVehicleResponse, SessionAttachVehicleRequest>("V1/Session/Vehicle/Attach", request);
    }
    
    /// <summary>
    /// Identifies the session by guid alone; the header still comes from MakeRequest.
    /// </summary>
    public Task<HttpCallMobileResult<SessionPaymentRetryResponse>> SessionPaymentRetryAsync(SessionGuid sessionGuid)
    {
        var request = new SessionPaymentRetryRequest { SessionGuid = sessionGuid };
        
        return MakeRequest<SessionPaymentRetryResponse, SessionPaymentRetryRequest>("V1/Session/Payment/Retry", request);
    }
}
