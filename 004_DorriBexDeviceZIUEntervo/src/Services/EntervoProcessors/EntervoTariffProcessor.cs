/*
 * Copies every tariff from the Entervo unit of work into EntervoTariffDO records through
 * IDBRepository, within one DI scope per run. Runs start from a TariffsRequestTopic, or from a
 * ProcessNowTopic for "*" or "SiteInfo", but only while provisioned. There is no cron job and no
 * duplicate check, so every tariff goes to Save on each run. The run then logs the count, adds an
 * event, and publishes DataChangedTopic if any tariff was saved.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Topics;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoTariffProcessor : ProcessorBase<IEntervoTariffProcessor>, IEntervoTariffProcessor
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IClock _clock;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IZiuEventService _eventService;
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ILogger _logger;

    private const string _processorName = "TariffProcessor";

    public EntervoTariffProcessor(IServiceProvider serviceProvider, IClock clock,
        IScopedTopicSubscriber topicSubscriber, ITopicPublisher topicPublisher, IZiuEventService eventService,
        IProvisioningConfig provisioningConfig, ILogger logger) : base(_processorName, serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _clock = clock;
        _topicSubscriber = topicSubscriber;
        _topicPublisher = topicPublisher;
        _eventService = eventService;
        _provisioningConfig = provisioningConfig;
        _logger = logger;
    }

    /// <summary>
    /// Unlike the payment processor, this loads no config and registers no cron jobs; it runs only
    /// when a topic asks for it.
    /// </summary>
    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoTariffProcessor, TariffsRequestTopic>(ProcessNow_Trigger);
        _topicSubscriber.Subscribe<IEntervoTariffProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);

        _logger.LogDebug("{processorName} Initialised", _processorName);
    }

    /// <summary>
    /// Runs for "*" (exact match) or for "SiteInfo" in any case; any other type returns false
    /// without processing.
    /// </summary>
    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        if (topic.ProcessType == "*")
        {
            return ProcessNow_Trigger();
        }

        return string.Compare(topic.ProcessType, "SiteInfo", StringComparison.OrdinalIgnoreCase) == 0 &&
               ProcessNow_Trigger();
    }

    private bool ProcessNow_Trigger()
    {
        // Returns false without running when not provisioned; otherwise returns whatever
        // ProcessNow returns.
        if (!_provisioningConfig.IsProvisioned) return false;

        return ProcessNow();
    }

    protected override async Task ProcessNow_Do(object? data)
    {
        var dataAdded = false;
        // Counts tariffs handed to Save, not writes confirmed by the repository.
        var addCount = 0;

        using (var scope = _serviceProvider.CreateScope())
        {
            // Both the repository and the unit of work come from the same scope and are disposed
            // with it.
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            var tariffs = await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().Tariffs_GetAll();

            foreach (var tariff in tariffs)
            {
                addCount++;

                var e = new EntervoTariffDO();
                // Each saved tariff gets its own clock reading, so the instants within one run can
                // differ slightly.
                e.ImportInstant = _clock.GetCurrentInstant();
                e.Details = tariff.CDESC;
                e.Code = tariff.LTARIFFDATAID;

                repo.Save(e);

                dataAdded = true;
            }
        }

        _logger.LogInformation(
            "{processorName}.Process Import Complete Added {addCount}", _processorName, addCount);

        var eventText = $"{_processorName}.Process Import Complete Added {addCount}";
        // The event is added after every run that finishes, even with zero tariffs; an exception
        // from the read or from Save propagates before this point.
        _eventService.EventAdd(ZiuEventEnum.EntervoPaymentsImportPass, eventText);

        // dataAdded is true exactly when addCount is above zero.
        if (dataAdded)
        {
            _topicPublisher.Publish<DataChangedTopic>(new DataChangedTopic());
        }
    }
}
