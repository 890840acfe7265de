/*
 * Asks the server for phone information whenever a PhoneInfoTopic or UserLoggedInTopic is
 * published, and once at start-up if a user is already logged in. Each request runs OnPhoneInfo on
 * a thread-pool task, calls IApiService.PhoneInfo, and hands any control messages in the response
 * back to the API service for processing.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Phone;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Extensions;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Services;

[RegisterSingleton]
public class PhoneService : IPhoneService, IAutoInitialise
{
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ILocationServicesController _locationServicesController;
    private readonly IAppContext _appContext;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IApiService _apiService;

    public PhoneService(IServiceScopeFactory factory, ITopicSubscriber topicSubscriber, ILocationServicesController locationServicesController, IAppContext appContext, ISettingsRepository settingsRepository, IApiService apiService)
    {
        _factory = factory;
        _topicSubscriber = topicSubscriber;
        _locationServicesController = locationServicesController;
        _appContext = appContext;
        _settingsRepository = settingsRepository;
        _apiService = apiService;
    }

    private void Initialise()
    {
        // Each subscription ignores the topic payload and starts OnPhoneInfo on the thread pool,
        // so the subscriber callback returns without waiting for the network call.
        _topicSubscriber.Subscribe<PhoneInfoTopic>(_ => Task.Run(OnPhoneInfo));
        _topicSubscriber.Subscribe<UserLoggedInTopic>(_ => Task.Run(OnPhoneInfo));

        // The subscriptions are made before this check, so a later login still triggers a request
        // even when nobody is logged in at start-up.
        if (!_appContext.UserLoggedIn) return;
        Task.Run(OnPhoneInfo);
    }

    /// <summary>
    /// Static, so it is set once when the type is first initialised and shared by every instance.
    /// </summary>
    private static readonly Instant _startInstant = SystemClock.Instance.GetCurrentInstant();

    private async Task OnPhoneInfo()
    {
        var webResult = await _apiService.PhoneInfo(new PhoneInfoRequest());

        // Control messages are processed whenever the response carries them, whatever HttpResult
        // reports, so this runs even for a failed call that still has a response body.
        if (webResult.Response is { ControlMessages: { } controlMessages })
        {
            await _apiService.ProcessControlMessages(controlMessages);
        }

        if (webResult is { HttpResult: HttpCallMobileResultEnum.Success, Response: { } response })
        {
            var phoneInfoWebModel = response.PhoneInfo;
        }
    }

    private async Task UpdateUserOnce()
    {
        await _apiService.DetailsFetchAsync();
    }
}
