/*
 * Connects Firebase Cloud Messaging to the app by initialising Firebase for the current
 * environment, keeping the device push token stored and registered for the logged-in user, and
 * turning incoming remote messages into app actions. A token is registered when it arrives during
 * a login, or later when UserLoggedInTopic fires, using the token kept in settings. Incoming
 * payloads are processed at once or shown as a system notification. Processing deserialises the
 * payload and drops it unless it targets the stored user and environment. Otherwise it publishes a
 * matching topic or runs a handler, and sends a receipt for handled types.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Extensions;
using Android.Runtime;
using Firebase;
using Firebase.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Org.Json;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Extensions;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Phone;
using DorriBex.Common.Mobile.Application.UserLib.Notification;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Extensions;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Enumerations;
using DorriBex.Mobile.CommonLib.Interfaces;
using Console = System.Console;
using Resource = DorriBex.Mobile.Application.User.Droid.Resource;

namespace DorriBex.Mobile.Application.User.Common.Services;

[RegisterSingleton]
public class PushNotificationService : IPushNotificationService
{
    private readonly IAppContext _appContext;
    private readonly IResultProcessorService _resultProcessorService;
    private readonly IApiService _apiService;
    private readonly IUserNotificationService _userNotificationService;
    private readonly IThreadManager _threadManager;
    private readonly ITopicPublisher _topicPublisher;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ICustomSerialization _customSerialization;
    private readonly ILocalisationRepository _localisationRepository;
    private readonly IUserManager _userManager;
    private readonly ISettingsRepository _settingsRepository;
    private readonly ISessionTransferService _sessionTransferService;
    private readonly ILogger _logger;
    private readonly Context _context;

    public PushNotificationService(IAppContext appContext, IResultProcessorService resultProcessorService, IApiService apiService, IUserNotificationService userNotificationService, IThreadManager threadManager, ITopicPublisher topicPublisher, ITopicSubscriber topicSubscriber, ICustomSerialization customSerialization, ILocalisationRepository localisationRepository, IUserManager userManager, ISettingsRepository settingsRepository, ILogger<PushNotificationService> logger, Context context, ISessionTransferService sessionTransferService)
    {
        _appContext = appContext;
        _resultProcessorService = resultProcessorService;
        _apiService = apiService;
        _userNotificationService = userNotificationService;
        _threadManager = threadManager;
        _topicPublisher = topicPublisher;
        _topicSubscriber = topicSubscriber;
        _customSerialization = customSerialization;
        _localisationRepository = localisationRepository;
        _userManager = userManager;
        _settingsRepository = settingsRepository;
        _sessionTransferService = sessionTransferService;
        _logger = logger;
        _context = context;
    }

    /// <summary>
    /// One of two Firebase option sets is chosen by IsProdEnvironment, so a build talks to a single
    /// Firebase project. The default FirebaseApp is created here, before FirebaseMessaging.Instance
    /// is used below.
    /// </summary>
    public void Initialise()
    {
        if (_appContext.IsProdEnvironment)
        {
            FirebaseOptions.Builder options = new FirebaseOptions.Builder()
                .SetApiKey("YOUR_PROD_FIREBASE_API_KEY")
                .SetProjectId("YOUR_PROD_FIREBASE_PROJECT_ID")
                .SetApplicationId("YOUR_PROD_FIREBASE_APPLICATION_ID")
                .SetDatabaseUrl("https://your-prod-project-id.firebaseio.com")
                .SetGcmSenderId("YOUR_PROD_GCM_SENDER_ID")
                .SetStorageBucket("your-prod-project-id.appspot.com")
                ;
            FirebaseApp.InitializeApp(_context, options.Build());
        }
        else
        {
            FirebaseOptions.Builder options = new FirebaseOptions.Builder()
                .SetApiKey("YOUR_TEST_FIREBASE_API_KEY")
                .SetProjectId("YOUR_TEST_FIREBASE_PROJECT_ID")
                .SetApplicationId("YOUR_TEST_FIREBASE_APPLICATION_ID")
                .SetDatabaseUrl("https://your-test-project-id.firebaseio.com")
                .SetGcmSenderId("YOUR_TEST_GCM_SENDER_ID")
                .SetStorageBucket("your-test-project-id.appspot.com")
                ;
            FirebaseApp.InitializeApp(_context, options.Build());
        }
        // The token is fetched asynchronously and handed on as a string in a continuation. The
        // login subscription below is made right after. If no user is logged in when the token
        // arrives, the stored token is registered later by OnUserLoggedInTopic.
        FirebaseMessaging.Instance.GetToken().ToAwaitableTask().ContinueWith(x => OnNotificationTokenReceived(x.Result.ToString()));

        _topicSubscriber.Subscribe<UserLoggedInTopic>(OnUserLoggedInTopic);
    }

    /// <summary>
    /// Blank tokens are ignored. A new token is stored even when nobody is logged in, so it can be
    /// registered at the next login. Registration is queued on a background thread only when a user
    /// is logged in and a user guid is stored.
    /// </summary>
    public void OnNotificationTokenReceived(string token)
    {
        if (string.IsNullOrWhiteSpace(token)) return;

        // The setting is written only when the value changes, so a repeated report of the same
        // token does not rewrite it.
        if (_settingsRepository.NotificationToken_Token != token)
        {
            _settingsRepository.NotificationToken_Token = token;
        }

        if (_appContext.UserLoggedIn)
        {
            // check we have an existing user
            if (_settingsRepository.User_Guid != UserGuid.Empty)
            {
                _threadManager.RunOnBackgroundThread(async () =>
                {
                    await RegisterTokenAsync(token);
                });
            }
            // This is logged whenever a user is logged in, even when no registration was queued
            // because the stored user guid is empty.
            Console.WriteLine($@"FBToken Set '{token}'");
        }
    }

    /// <summary>
    /// Runs on every login and needs both a stored user guid and a non-blank stored token. If the
    /// token has not yet arrived, it does nothing here and OnNotificationTokenReceived registers
    /// the token when it comes.
    /// </summary>
    public void OnUserLoggedInTopic(UserLoggedInTopic topic)
    {
        if (_settingsRepository.User_Guid != UserGuid.Empty && !string.IsNullOrWhiteSpace(_settingsRepository.NotificationToken_Token))
        {
            _threadManager.RunOnBackgroundThread(async () =>
            {
                // The token is read from settings when the background work runs, not when it is
                // queued. A newer token stored in between is therefore the one sent.
                await RegisterTokenAsync(_settingsRepository.NotificationToken_Token);
            });
            Console.WriteLine($@"FBToken Set '{_settingsRepository.NotificationToken_Token}'");
        }
    }

    /// <summary>
    /// Login is checked again because this runs later on a background thread. If the user logged
    /// out in the meantime, no registration is sent.
    /// </summary>
    private async Task RegisterTokenAsync(string token)
    {
        if (_appContext.UserLoggedIn)
        {
            Console.WriteLine($@"Registered Token '{token}'");
            await _apiService.RegisterNotificationTokenAsync(token);
        }
    }

    /// <summary>
    /// Both checks must pass: the user guid must equal the stored one, and the environment is
    /// compared ordinally ignoring case, so "Prod" matches "prod". With string.Compare two null
    /// environments count as equal, but null against a value does not.
    /// </summary>
    private bool NotificationForCurrentUserAndEnv(NotificationBase notification)
    {
        if (notification.UserGuid != _settingsRepository.User_Guid) return false;

        if (string.Compare(notification.Environment, _settingsRepository.Environment, StringComparison.OrdinalIgnoreCase) != 0) return false;

        return true;
    }

    /// <summary>
    /// The data-map key under which a remote message carries the serialised notification.
    /// </summary>
    private const string NOTIFICATION_DATA_KEY = "Notification";

    /// <summary>
    /// A null string is ignored. Exceptions from deserialisation or from any synchronous handler
    /// are caught and logged with the payload cut by TrimTo(30). A null deserialisation result
    /// fails on its first member access and is logged the same way.
    /// </summary>
    public void ProcessNotification(string notificationString)
    {
        if (notificationString == null)
        {
            return;
        }
        try
        {
            var notification = _customSerialization.DeserializeObject<NotificationBase>(notificationString);
            // The logged outcome is one of three labels: not for this user or environment,
            // handled, or a type with no case below.
            var actionTaken = "NotForCurrentUserAndEnv";
            if (NotificationForCurrentUserAndEnv(notification))
            {
                var notificationSupported = true;
                // Cases are tested top to bottom and the first matching type wins. Each "Dirtied"
                // type publishes its matching dirty topic with its Force flag, and localised
                // strings also pass Truncate, leaving the refresh to the subscribers.
                switch (notification)
                {
                    case DeviceSettingsDirtiedNotification deviceSettingsDirtiedNotification:
                        _topicPublisher.Publish(new DeviceSettingDirtyTopic(deviceSettingsDirtiedNotification.Force));
                        break;
                    case AlertsDirtiedNotification alertsDirtiedNotification:
                        _topicPublisher.Publish(new AlertsDirtyTopic(alertsDirtiedNotification.Force));
                        break;
                    case BookingsDirtiedNotification bookingsDirtiedNotification:
                        _topicPublisher.Publish(new BookingsDirtyTopic(bookingsDirtiedNotification.Force));
                        break;
                    case PermitsDirtiedNotification permitsDirtiedNotification:
                        _topicPublisher.Publish(new PermitsDirtyTopic(permitsDirtiedNotification.Force));
                        break;
                    case SessionsDirtiedNotification sessionsDirtiedNotification:
                        _topicPublisher.Publish(new SessionsDirtyTopic(sessionsDirtiedNotification.Force));
                        break;
                    case VehiclesDirtiedNotification vehiclesDirtiedNotification:
                        _topicPublisher.Publish(new VehiclesDirtyTopic(vehiclesDirtiedNotification.Force));
                        break;
                    case SitesDirtiedNotification sitesDirtiedNotification:
                        _topicPublisher.Publish(new SitesDirtyTopic(sitesDirtiedNotification.Force));
                        break;
                    case SessionTransferInitiatedNotification sessionTransferInitiatedNotification:
                        OnSessionTransferInitiated(sessionTransferInitiatedNotification);
                        break;
                    case SessionTransferProcessNotification sessionTransferProcessNotification:
                        OnSessionTransferProcess(sessionTransferProcessNotification);
                        break;
                    case LocalisedStringsDirtiedNotification localisedStringsDirtiedNotification:
                        _topicPublisher.Publish(new LocalisationDirtyTopic(localisedStringsDirtiedNotification.Force, localisedStringsDirtiedNotification.Truncate));
                        break;
                    case ZoneConfigDirtiedNotification zoneConfigDirtiedNotification:
                        _topicPublisher.Publish(new ZoneConfigDirtyTopic(zoneConfigDirtiedNotification.Force));
                        break;
                    case ProximityConfigDirtiedNotification proximityConfigDirtieNotification:
                        _topicPublisher.Publish(new ProximityConfigDirtyTopic(proximityConfigDirtieNotification.Force));
                        break;
                    case DriverDeviceDirtiedNotification driverDeviceDirtiedNotification:
                        _topicPublisher.Publish(new DriverDeviceDirtyTopic(driverDeviceDirtiedNotification.Force));
                        break;
                    case UserConfigDirtiedNotification userDirtiedNotification:
                        _topicPublisher.Publish(new UserConfigDirtyTopic(userDirtiedNotification.Force));
                        break;
                    case CreditCardDirtiedNotification creditCardDirtiedNotification:
                        _topicPublisher.Publish(new CreditCardsDirtyTopic(creditCardDirtiedNotification.Force));
                        break;
                    case PhoneInfoNotification phoneInfoNotification:
                        // PhoneService subscribes to PhoneInfoTopic, so this notification makes
                        // the app send a phone-information request.
                        _topicPublisher.Publish(new PhoneInfoTopic());
                        break;
                    case PhoneQueryNotification phoneQueryNotification:
                        _topicPublisher.Publish(new PhoneQueryTopic(phoneQueryNotification.Guid, phoneQueryNotification.Query));
                        break;
                    case UserLogoutNotification userLogoutNotification:
                        OnUserLogoutProcess();
                        break;
                    case UserRegistrationStateChangeNotification registrationStateChangeNotification:
                        OnUserRegistrationStateChangeProcess(registrationStateChangeNotification);
                        break;
                    case UserDetailsChangeNotification userDetailsChangeNotification:
                        OnUserDetailsChangeProcess();
                        break;
                    case EchoNotification echoNotification:
                        OnEchoNotificationProcess(echoNotification);
                        break;
                    case PaymentFailedNotification paymentFailedNotification:
                        OnPaymentFailed(paymentFailedNotification);
                        break;
                    case SessionNotification sessionNotification:
                        OnSessionNotification(sessionNotification);
                        break;
                    case PreAuthFailedNotification preAuthFailedNotification:
                        OnPreAuthFailed(preAuthFailedNotification);
                        break;
                    default:
                        // An unknown type still counts as received for this user, but it gets no
                        // receipt because notificationSupported stays false.
                        notificationSupported = false;
                        break;
                }
                if (notificationSupported)
                {
                    actionTaken = "ActionInvoked";
                    // Receipts go only to handled notifications addressed to this user and
                    // environment.
                    NotifyServerIfRequired(notification);
                }
                else
                {
                    actionTaken = "ActionNotFound";
                }
            }
            _logger.LogDebug("{Notification} received, Result: {Message}", notification.GetType().Name, actionTaken);
        }
        catch (Exception error)
        {
            // The ?? supplies empty text if TrimTo returns null, so the log argument is never
            // null.
            _logger.LogError("Notification processing failed. {Exception}. First few chars: {FewChars}", error.Message, notificationString.TrimTo(30) ?? "");
        }
    }

    private void NotifyServerIfRequired(NotificationBase notification)
    {
        // A receipt is sent only when the server supplied a ReceiptGuid. The call runs on a
        // background thread and the caller does not wait for it.
        if (notification.ReceiptGuid != null)
        {
            _threadManager.RunOnBackgroundThread(async () =>
            {
                await _apiService.NotificationReceipt(notification.ReceiptGuid.Value);
            });
        }
    }

    private void OnSessionTransferProcess(SessionTransferProcessNotification notification)
    {
        _sessionTransferService.SessionTransferProcess(notification);
    }

    private void OnSessionTransferInitiated(SessionTransferInitiatedNotification notification)
    {
        _sessionTransferService.SessionTransferInitiated(notification);
    }

    private void OnEchoNotificationProcess(EchoNotification notification)
    {
        // The action is chosen from the foreground state at the moment the notification is
        // processed.
        if (_appContext.AppInForeground)
            PerformAction(notification, notification.ForegroundAction);
        else
            PerformAction(notification, notification.BackgroundAction);
    }

    private void PerformAction(EchoNotification notification, NotificationAction notificationAction)
    {
        // Notification shows a system notification with title and message. Toast shows only the
        // title. Any other action value does nothing.
        switch (notificationAction)
        {
            case NotificationAction.Notification:
                _userNotificationService.SystemNotification(notification.Title, notification.Message);
                break;
            case NotificationAction.Toast:
                _userNotificationService.Toast(notification.Title);
                break;
            default:
                // do nothing
                break;
        }
    }

    private void OnUserLogoutProcess()
    {
        _userManager.Logout();
    }

    private void OnUserRegistrationStateChangeProcess(UserRegistrationStateChangeNotification notification)
    {
        // The whole update runs on a background thread. The new state is stored before acting, so
        // a LoggedOut change records the state and then logs the user out. MobileRegistered resets
        // subscribers' credit-card status to Unknown.
        _threadManager.RunOnBackgroundThread(() =>
        {
            _settingsRepository.User_RegistrationState = notification.NewRegistrationState;
            switch (notification.NewRegistrationState)
            {
                case UserRegistrationStateEnum.LoggedOut:
                    _userManager.Logout();
                    break;
                case UserRegistrationStateEnum.MobileRegistered:
                    _topicPublisher.Publish(new CreditCardStatusChangedTopic(CreditCardStatusEnum.Unknown));
                    break;
                default:
                    break;
            }
        });
    }

    private void OnPaymentFailed(PaymentFailedNotification notification)
    {
        // A null or empty reason becomes empty text, so the system notification always gets a
        // non-null body under the localised payment-failed title.
        var message = "";
        if (!string.IsNullOrEmpty(notification.ReasonForFailure))
            message = notification.ReasonForFailure;

        _userNotificationService.SystemNotification(_localisationRepository.Payment_Failed_Title, message);
    }

    private void OnSessionNotification(SessionNotification notification)
    {
        // As in OnPaymentFailed, a missing message becomes empty text, shown here under the
        // localised session title.
        var message = "";
        if (!string.IsNullOrEmpty(notification.Message))
            message = notification.Message;

        _userNotificationService.SystemNotification(_localisationRepository.Session_Notification_Title, message);
    }

    private void OnPreAuthFailed(PreAuthFailedNotification notification)
    {
        // As in OnPaymentFailed, a missing reason becomes empty text, shown here under the
        // localised pre-auth failure title.
        var message = "";
        if (!string.IsNullOrEmpty(notification.ReasonForFailure))
            message = notification.ReasonForFailure;

        _userNotificationService.SystemNotification(_localisationRepository.Payment_PreAuth_Failed_Title, message);
    }



    private void OnUserDetailsChangeProcess()
    {
        // In the continuation, awaiting the finished task rethrows there if the fetch faulted. The
        // result processor shows an alert and stops on HTTP errors, server errors or a missing
        // response; otherwise the user manager gets the new details. The returned task is
        // discarded, so the caller does not wait.
        _ = _apiService.DetailsFetchAsync().ContinueWith(async task =>
        {
            var result = await task;

            if (!_resultProcessorService.ProcessApiServiceResponseResult(result)) return;

            _userManager.UserDetails_Update(result.Response.UserDetails);
        });
    }

    public void OnRemoteNotificationReceived(RemoteMessage message)
    {
        // Messages without the Notification data key are ignored. In the foreground, or for a
        // silent message, the payload is processed at once. Otherwise a system notification is
        // built from the title and body data entries, with an intent the user notification service
        // derives from the payload.
        if (message.Data.TryGetValue(NOTIFICATION_DATA_KEY, out var notification))
        {
            if (_appContext.AppInForeground || IsSilentNotification(_context, message))
            {
                ProcessNotification(notification);
            }
            else
            {
                // Both keys are present on this path, because a message lacking either one counts
                // as silent and is processed above.
                var title = message.Data[GetNotificationTitleKey(_context)];
                var body = message.Data[GetNotificationBodyKey(_context)];
                var intent = _userNotificationService.GetIntentForRemoteNotification(notification);
                _userNotificationService.SystemNotification(title, body, intent);
            }
        }
    }

    /// <summary>
    /// The data-map key names for title and body come from Android string resources, not from
    /// constants in this class.
    /// </summary>
    private static string GetNotificationTitleKey(Context context) => context.GetString(Resource.String.com_talsaria_mobileuser_dorribex_notification_title);

    private static string GetNotificationBodyKey(Context context) => context.GetString(Resource.String.com_talsaria_mobileuser_dorribex_notification_body);

    /// <summary>
    /// A message is silent unless both keys are present. For example, a message with a title entry
    /// but no body entry is silent and is processed directly.
    /// </summary>
    private static bool IsSilentNotification(Context context, RemoteMessage message) => !(message.Data.ContainsKey(GetNotificationTitleKey(context)) && message.Data.ContainsKey(GetNotificationBodyKey(context)));
}
