/*
 * Provides the scoped monitoring service on top of MonitoringServiceBase. LoadConfig converts the
 * configured system and temperature polling frequencies into minute cron schedules through the
 * base's _cronService. It stores them in IMonitoringConfig and then defers to the base. MonitorNow
 * delegates to the base, and a static Initialise passes the topic subscriber to InitialiseBase.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.CommonLib.Attributes;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

[RegisterScoped]
public class MonitoringService : MonitoringServiceBase, IMonitoringService, IAutoInitialise
{
    readonly IMonitoringConfig _monitoringConfig;
    readonly ISettingsRepository _configRepository;

    public MonitoringService(IMonitoringConfig monitoringConfig, IServiceProvider serviceProvider, ISettingsRepository configRepository, ILogger logger) : base(serviceProvider, logger)
    {
        _monitoringConfig = monitoringConfig;
        _configRepository = configRepository;
    }

    private static void Initialise(IScopedTopicSubscriber topicSubscriber, ILogger logger)
    {
        MonitoringServiceBase.InitialiseBase<MonitoringService,IMonitoringService>(topicSubscriber);
        logger.LogDebug("MonitoringService Initialised");
    }

    public override bool MonitorNow()
    {
        // The base result is discarded, so callers always receive true.
        base.MonitorNow();
        return true;
    }

    protected override bool LoadConfig()
    {
        // Both schedules are assigned before base.LoadConfig is called. The millisecond
        // frequencies come from the settings repository, not from IMonitoringConfig.
        _monitoringConfig.MonitoringSystemCron = _cronService.ScheduleMinuteFromPollTime(_configRepository.MonitoringSystemFrequencyMS);
        _monitoringConfig.MonitoringTemperatureCron = _cronService.ScheduleMinuteFromPollTime(_configRepository.MonitoringTemperatureFrequencyMS);
        base.LoadConfig();
        return true;
    }
}
