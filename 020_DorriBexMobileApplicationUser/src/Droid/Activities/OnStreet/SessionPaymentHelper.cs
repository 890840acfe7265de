/*
 * Confirms the payment for a new on-street session or a session extension, then polls the API
 * until it reports a session, reports an error, or a server-given timeout passes. Both public
 * methods follow the same confirm, expiry check and poll sequence, then pass their outcome to
 * ProcessResult. ProcessResult does all UI work on the UI thread: it shows a timeout or error
 * alert, or it schedules or cancels the local alarm notification, syncs the session, publishes
 * topics and navigates home. A method returns true only when that success branch ran.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Services;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet
{
    /// <summary>
    /// Registered as transient, so each resolution creates a new helper with its own navigation
    /// provider.
    /// </summary>
    [RegisterTransient]
    public class SessionPaymentHelper : ISessionPaymentHelper
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IAlertViewFactory _alertViewFactory;
        private readonly IAppContext _appContext;
        private readonly IThreadManager _threadManager;
        private readonly IApiService _apiService;
        private readonly IClock _clock;
        private readonly ITopicPublisher _topicPublisher;
        private readonly IResultProcessorProvider _resultProcessorProvider;
        private readonly ILocalisationRepository _localisationRepository;
        private readonly INavigationProvider _navigationProvider;

        public SessionPaymentHelper(
            IServiceProvider serviceProvider,
            IContextualServiceProvider contextualServiceProvider,
            IAlertViewFactory alertViewFactory,
            IAppContext appContext,
            IThreadManager threadManager,
            IApiService apiService,
            IClock clock,
            ITopicPublisher topicPublisher,
            IResultProcessorProvider resultProcessorProvider,
            ILocalisationRepository localisationRepository)
        {
            _serviceProvider = serviceProvider;
            _alertViewFactory = alertViewFactory;
            _appContext = appContext;
            _threadManager = threadManager;
            _apiService = apiService;
            _clock = clock;
            _topicPublisher = topicPublisher;
            _resultProcessorProvider = resultProcessorProvider;
            _localisationRepository = localisationRepository;
            // The navigation provider is resolved once, from the contextual provider, when the
            // helper is constructed.
            _navigationProvider = contextualServiceProvider.GetRequiredService<INavigationProvider>();
        }

        /// <summary>
        /// Returns false for any rejected API result, an expired provisional session, a polling
        /// timeout or a generic error.
        /// </summary>
        public async Task<bool> SessionCreate(SessionCreateModel model, PaymentTokenBase paymentToken)
        {
            HttpCallMobileResult<SessionZonedProvisionalConfirmResponse> result;
            using (new AppMinExecTime(RelativeTimesMs._1Second))
            {
                result = await _apiService.SessionConfirmAsync(model, paymentToken);
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                {
                    return false;
                }
            }

            // If the provisional session has already expired, an error alert is shown whose OK
            // button pops back to SessionCreateFragment.
            if (result.Response.Expired)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.OnStreet_Confirmation_Timeout_Error, () => _navigationProvider.PopTo<SessionCreateFragment>(true)).Show();
                return false;
            }

            // Polling deadline is now plus TimeoutMS. With TimeoutMS 30000 and PollIntervalMS
            // 2000, and ignoring request time, polls run at 0, 2, … 30 s, which is 16 polls,
            // because the check uses <=.
            var timeoutInstant = _clock.GetCurrentInstant().Plus(Duration.FromMilliseconds(result.Response.TimeoutMS));
            var complete = false;
            HttpCallMobileResult<SessionZonedProvisionalPollResponse> pollResult;
            // The do-while guarantees at least one poll even when TimeoutMS is zero, so pollResult
            // is always assigned before it is used below.
            do
            {
                pollResult = await _apiService.SessionPollAsync(model.SessionProvisionalGuid);
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(pollResult))
                {
                    return false;
                }

                // A session id in the reply means payment confirmed; polling stops.
                if (pollResult.Response.SessionGuid != null)
                {
                    complete = true;
                    break;
                }

                // A generic error also ends polling with complete set to true; ProcessResult then
                // shows the error instead of success.
                if (!string.IsNullOrEmpty(pollResult.Response.GenericError))
                {
                    complete = true;
                    break;
                }

                // Waits the server-given interval before the deadline check and the next poll.
                await Task.Delay(result.Response.PollIntervalMS);
            } while (_clock.GetCurrentInstant() <= timeoutInstant);

            // If the loop ended by reaching the deadline, complete is still false and
            // ProcessResult shows the timeout alert.
            return await ProcessResult(complete, pollResult.Response.GenericError, model.FinishInstant, (int)model.AlarmType, pollResult.Response?.Session, _localisationRepository.Session_Confirm_Success_Message);
        }

        /// <summary>
        /// Same sequence as SessionCreate, using the extension endpoints and guid. On expiry it
        /// pops back to SessionExtensionCreateFragment.
        /// </summary>
        public async Task<bool> SessionExtend(SessionExtensionModel model, PaymentTokenBase paymentToken)
        {
            HttpCallMobileResult<SessionZonedExtensionConfirmResponse> result;
            using (new AppMinExecTime(RelativeTimesMs._1Second))
            {
                result = await _apiService.SessionExtensionConfirmAsync(model, paymentToken);
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                {
                    return false;
                }
            }

            if (result.Response.Expired)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.OnStreet_Confirmation_Timeout_Error, () => _navigationProvider.PopTo<SessionExtensionCreateFragment>(true)).Show();
                return false;
            }

            var timeoutInstant = _clock.GetCurrentInstant().Plus(Duration.FromMilliseconds(result.Response.TimeoutMS));
            var complete = false;
            HttpCallMobileResult<SessionZonedExtensionPollResponse> pollResult;
            do
            {
                pollResult = await _apiService.SessionExtensionPollAsync(model.SessionExtensionGuid);
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(pollResult))
                {
                    return false;
                }

                if (pollResult.Response.SessionGuid != null)
                {
                    complete = true;
                    break;
                }

                if (!string.IsNullOrEmpty(pollResult.Response.GenericError))
                {
                    complete = true;
                    break;
                }

                await Task.Delay(result.Response.PollIntervalMS);
            } while (_clock.GetCurrentInstant() <= timeoutInstant);

            // Uses the extension-specific success message.
            return await ProcessResult(complete, pollResult.Response.GenericError, model.FinishInstant, (int)model.AlarmType, pollResult.Response?.Session, _localisationRepository.Session_Extension_Confirm_Success_Message);
        }

        /// <summary>
        /// The UI-thread action sets success, and the method returns it once RunOnUiThreadAsync
        /// completes.
        /// </summary>
        private async Task<bool> ProcessResult(bool complete, string error, Instant finishInstant, int alarmType, DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionDetails sessionDetails, string successMessage)
        {
            var success = false;
            await _threadManager.RunOnUiThreadAsync(() =>
            {
                // Order matters: timeout is checked first, then the server error, and only then do
                // the success side effects run.
                if (!complete)
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Payment_TimedOut).Show();
                    return;
                }

                if (!string.IsNullOrEmpty(error))
                {
                    _alertViewFactory.CreateOk(_localisationRepository.Error_Title, error).Show();
                    return;
                }

                // alarmType is minutes before the finish: a value of 15 schedules the notification
                // at FinishInstant minus 15 minutes, with 15 formatted into the description. A
                // value of zero or below cancels any scheduled notification.
                if (alarmType > 0)
                {
                    var alarmInstant = finishInstant.Plus(Duration.FromMinutes(0 - alarmType));
                    var description = string.Format(_localisationRepository.Session_Alarm_Description, alarmType);
                    AlarmReceiver.NotificationSchedule(_appContext.ActivityCurrent, _localisationRepository.Session_Alarm_Heading, description, alarmInstant);
                }
                else
                {
                    AlarmReceiver.NotificationCancel(_appContext.ActivityCurrent);
                }

                // Session details may be missing from the poll reply; local sync runs only when
                // they are present.
                if (sessionDetails != null)
                {
                    var sessionSyncService = _serviceProvider.GetRequiredService<ISessionSyncService>();
                    sessionSyncService.Sync_Single(sessionDetails);
                }
                // Marks the session list dirty whether or not the details were synced.
                _topicPublisher.Publish(new SessionsDirtyTopic(false));

                // The OK action navigates home. Task.Run then waits 5 seconds without blocking the
                // UI thread before publishing ZonedSessionCreatedTopic on the UI thread.
                _alertViewFactory.CreateOk("", successMessage, () =>
                {
                    _navigationProvider.Navigate_Home();

                    Task.Run(async () =>
                    {
                        await Task.Delay(5000);
                        await _threadManager.RunOnUiThreadAsync(() => _topicPublisher.Publish(new ZonedSessionCreatedTopic()));
                    });
                }).Show();
                // Set as soon as the alert is shown; the method does not wait for the user to
                // press OK.
                success = true;
            });
            return success;
        }
    }
}
