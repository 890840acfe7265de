/*
 * Handles the signed-in user's local lifecycle: logout confirmation flows, wiping local data, and
 * storing profile details from the server. UserInitiatedLogout first chooses a path. It does
 * nothing when no user is logged in. Outside production it asks for confirmation and then offers
 * keeping the environment settings or a full logout. In production it shows an error dialog while
 * any session is open, and otherwise confirms before Logout. Both logout paths follow the same
 * order: snapshot the settings that must survive, clear the database tables and the settings
 * cache, write the snapshot back, then navigate away. UserDetails_Update writes profile fields
 * into settings and publishes change topics.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Repositories;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Activities.Login;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Managers
{
    [RegisterSingleton]
    public class UserManager : IUserManager, IAutoInitialise
    {
        /// <summary>
        /// Used only to resolve INavigationProvider, for the logout error popup and the reboot
        /// navigation.
        /// </summary>
        private readonly IContextualServiceProvider _contextualServiceProvider;
        /// <summary>
        /// Services are resolved from here on each call rather than being held as fields.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceScopeFactory _factory;
        private readonly ITopicSubscriber _messageSubscriber;

        private readonly ITopicPublisher _messagePublisher;

        public UserManager(
            IServiceProvider serviceProvider,
            IContextualServiceProvider contextualServiceProvider,
            IServiceScopeFactory factory,
            ITopicSubscriber messageSubscriber,
            ITopicPublisher messagePublisher)
        {
            _contextualServiceProvider = contextualServiceProvider;
            _serviceProvider = serviceProvider;
            _factory = factory;
            _messageSubscriber = messageSubscriber;

            _messagePublisher = messagePublisher;
        }

        private void Initialise()
        {
            // The handler discards the topic, so this subscription has no visible effect.
            _messageSubscriber.Subscribe<AppUpdatedTopic>(OnAppUpdated);
        }

        public void UserInitiatedLogout()
        {
            IAppContext appContext = _serviceProvider.GetRequiredService<IAppContext>();
            ILocalisationRepository localisationRepository = _serviceProvider.GetRequiredService<ILocalisationRepository>();
            IAlertViewFactory alertViewFactory = _serviceProvider.GetRequiredService<IAlertViewFactory>();

            // Returns early when no user is logged in, so no alert is shown.
            if (appContext.UserLoggedIn == false)
            {
                return;
            }

            // The non-production path never checks for open sessions before offering logout.
            if (appContext.IsProdEnvironment == false)
            {
                alertViewFactory.CreateYesNo(
                                    localisationRepository.Logout_Confirmation_Alert_Title,
                                    localisationRepository.Logout_Confirmation_Alert_Message,
                                    () => ShowChooseEnvironmentAlert(alertViewFactory, localisationRepository),
                                    null).Show();

                return;
            }

            bool doesUserHaveSession;
            // Any open session blocks logout. The user gets LogOutErrorDialogFragment instead of a
            // confirmation.
            using (var scope = _factory.CreateScope())
            {
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                doesUserHaveSession = repo.Sessions_GetAllOpen_Count() > 0;
            }
            if (doesUserHaveSession == true)
            {
                _contextualServiceProvider.GetRequiredService<INavigationProvider>().PopupView<LogOutErrorDialogFragment>();
            }
            else
            {
                alertViewFactory.CreateYesNo(
                                    localisationRepository.Logout_Confirmation_Alert_Title,
                                    localisationRepository.Logout_Confirmation_Alert_Message,
                                    () => Logout(),
                                    null).Show();
            }
        }

        /// <summary>
        /// Offers two outcomes. One keeps the current environment's URLs and colour through
        /// UserLogoutSameEnvironment; the other is a full Logout that does not restore them.
        /// </summary>
        private void ShowChooseEnvironmentAlert(IAlertViewFactory alertViewFactory, ILocalisationRepository localisationRepository)
        {
            alertViewFactory.CreateYesNo(
                                localisationRepository.Logout_ChooseEnvironment_Alert_Title,
                                localisationRepository.Logout_ChooseEnvironment_Alert_Message,
                                () => UserLogoutSameEnvironment(),
                                () => Logout()).Show();
        }

        /// <summary>
        /// Keeps only the notification token, the install guid and each permission's
        /// requested-before flag. Everything in the cleared tables and the settings cache is
        /// dropped, and then the login screen is opened.
        /// </summary>
        public void Logout()
        {
            ISettingsRepository settings = _serviceProvider.GetRequiredService<ISettingsRepository>();

            string notificationToken = settings.NotificationToken_Token;
            InstallGuid installGuid = settings.InstallGuid;

            IPermissionSettingsRepository permissionSettingsRepository = _serviceProvider.GetRequiredService<IPermissionSettingsRepository>();

            // The flags are captured before clearing so they can be written back afterwards.
            // Dictionary.Add throws if the permission list contains the same name twice.
            var keyDict = new Dictionary<string, bool>();
            foreach (var item in PermissionExtension.AndroidPermissions_GetAll())
            {
                keyDict.Add(item, permissionSettingsRepository.PermissionRequestedBefore_Get(item));
            }

            // The saved values are written back only after both the table clear and the cache
            // reset, so neither step can remove them.
            ClearAllUserData();

            ResetSettingsProvider();

            settings.NotificationToken_Token = notificationToken;
            settings.InstallGuid = installGuid;

            foreach (var x in keyDict)
            {
                permissionSettingsRepository.PermissionRequestedBefore_Set(x.Key, x.Value);
            }

            var appContext = _serviceProvider.GetRequiredService<IAppContext>();

            // ClearTask with NewTask replaces the whole activity stack with the login screen. If
            // there is no current activity, nothing is started.
            appContext.ActivityCurrent?.StartActivity(LoginRootActivity.Intent_Get(appContext.ActivityCurrent).AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask));
        }

        /// <summary>
        /// Keeps the environment name, the API, log, site info and detection URLs, the environment
        /// colour, the notification token and the install guid. It then reboots navigation instead
        /// of opening the login screen.
        /// </summary>
        private void UserLogoutSameEnvironment()
        {
            ISettingsRepository settings = _serviceProvider.GetRequiredService<ISettingsRepository>();

            InstallGuid installGuid = settings.InstallGuid;
            string environment = settings.Environment;
            string apiServiceUrl = settings.ApiServiceUrl;
            string eventLogUploadUrl = settings.EventLogUploadUrl;
            string diagnosticLogUploadUrl = settings.DiagnosticLogUploadUrl;
            uint environmentColor = settings.EnvironmentColor_Hex_RRGGBB;
            string siteInfoUrl = settings.SiteInfoUrl;
            string detectionLogUrl = settings.DetectionLogUrl;
            string notificationToken = settings.NotificationToken_Token;

            ClearAllUserData();

            ResetSettingsProvider();

            settings.Environment = environment;
            settings.ApiServiceUrl = apiServiceUrl;
            settings.EventLogUploadUrl = eventLogUploadUrl;
            settings.DiagnosticLogUploadUrl = diagnosticLogUploadUrl;
            settings.EnvironmentColor_Hex_RRGGBB = environmentColor;
            settings.DetectionLogUrl = detectionLogUrl;
            settings.SiteInfoUrl = siteInfoUrl;
            settings.NotificationToken_Token = notificationToken;
            settings.InstallGuid = installGuid;

            _contextualServiceProvider.GetRequiredService<INavigationProvider>().Navigate_Reboot();
        }

        private void OnAppUpdated(AppUpdatedTopic topic)
        {
            _ = topic;
        }

        /// <summary>
        /// Address1 is stored as the address and Address2 as the suburb. Country and salutation are
        /// cast from their numeric values into the local enums.
        /// </summary>
        public void UserDetails_Update(UserDetails userDetails)
        {
            ISettingsRepository settings = _serviceProvider.GetRequiredService<ISettingsRepository>();

            settings.User_GivenName = userDetails.GivenName;
            settings.User_Surname = userDetails.Surname;
            settings.User_Country = (CountryEnum)userDetails.Country;
            settings.User_Salutation = (SalutationEnum)userDetails.Salutation;
            settings.User_Address = userDetails.Address1;
            settings.User_Suburb = userDetails.Address2;
            settings.User_PostCode = userDetails.PostCode;
            settings.User_State = userDetails.State;
            settings.User_Mobile = userDetails.Mobile;
            settings.User_DateOfBirth = userDetails.DateOfBirth;
            settings.User_Guid = userDetails.UserGuid;
            settings.User_Email = userDetails.Email;
            settings.User_DorriBexId = userDetails.DorriBexId;
            settings.User_RegistrationState = userDetails.RegistrationState;
            settings.User_ShowOnStreet = userDetails.OnStreet;

            // Both topics are published after every field is written, so subscribers read the
            // complete update.
            _messagePublisher.Publish(new UserChangedTopic());
            _messagePublisher.Publish(new OperationLogicChangedTopic());
        }

        private void ClearAllUserData()
        {
            // All the listed tables are cleared through one repository from a single scope.
            using (var scope = _factory.CreateScope())
            {
                IDBRepository repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                repository.ClearAll<AlertDO>();
                repository.ClearAll<BookingDO>();
                repository.ClearAll<CreditCardDO>();
                repository.ClearAll<CreditCardSiteDO>();
                repository.ClearAll<DeviceSettingDO>();
                repository.ClearAll<DriverDeviceDO>();
                repository.ClearAll<PermitDO>();
                repository.ClearAll<ProximityConfigDO>();
                repository.ClearAll<QueuedMessageDO>();
                repository.ClearAll<SessionDO>();
                repository.ClearAll<SessionSearchDO>();
                repository.ClearAll<SessionTransferDO>();
                repository.ClearAll<SettingDO>();
                repository.ClearAll<SiteDO>();
                repository.ClearAll<SyncLevelDO>();
                repository.ClearAll<UserConfigDO>();
                repository.ClearAll<ValidationDO>();
                repository.ClearAll<VehicleDO>();
                repository.ClearAll<ProximityConfigDO>();
            }
        }

        private void ResetSettingsProvider()
        {
            ISettingsRepository settings = _serviceProvider.GetRequiredService<ISettingsRepository>();
            // Clearing the settings cache is the step the callers' restore-afterwards pattern
            // depends on.
            settings.Cache_Clear();
        }
    }
}
