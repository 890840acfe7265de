/*
 * Copies the Entervo event type list for the current language reference into the local database,
 * saving one EntervoEventTypeDO per source row with its code and text. Initialise subscribes to
 * FacilitiesRequestTopic and to ProcessNowTopic for "*" or "SiteInfo". Both paths pass the
 * provisioning check before the base class's ProcessNow runs ProcessNow_Do. Each run logs a count,
 * raises a ZIU event and publishes DataChangedTopic when any row was saved.
 */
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

/// <summary><see cref="IEntervoEventTypeProcessor"/>
/// <para>Scoped</para></summary>
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoEventTypeProcessor : ProcessorBase<IEntervoEventTypeProcessor>, IEntervoEventTypeProcessor
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IZiuEventService _eventService;
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ILogger _logger;

    private const string _processorName = "EventTypeProcessor";

    public EntervoEventTypeProcessor(IServiceProvider serviceProvider, IScopedTopicSubscriber topicSubscriber, ITopicPublisher topicPublisher, IZiuEventService eventService, IProvisioningConfig provisioningConfig, ILogger logger) : base(_processorName, serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _topicSubscriber = topicSubscriber;
        _topicPublisher = topicPublisher;
        _eventService = eventService;
        _provisioningConfig = provisioningConfig;
        _logger = logger;
    }

    /// <summary>
    /// No cron is registered here, so imports happen only when one of these two topics arrives.
    /// </summary>
    public void Initialise() 
    {
        _topicSubscriber.Subscribe<IEntervoEventTypeProcessor, FacilitiesRequestTopic>(ProcessNow_Trigger);
        _topicSubscriber.Subscribe<IEntervoEventTypeProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);
        _logger.LogDebug("{processorName} Initialised", _processorName);
    }

    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        if (topic.ProcessType == "*")
        {
            return ProcessNow_Trigger();
        }

        // "SiteInfo" is matched case-insensitively; any other type returns false with no import.
        if (string.Compare(topic.ProcessType, "SiteInfo", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return ProcessNow_Trigger();
        }
        return false;
    }

    private bool ProcessNow_Trigger()
    {
        if (!_provisioningConfig.IsProvisioned)
        {
            return false;
        }
        return ProcessNow();
    }

    protected override async Task ProcessNow_Do(object? data)
    {
        var dataAdded = false;
        var addCount = 0;
        // The database repository and unit of work come from one scope that is disposed after the
        // loop, before logging and publishing.
        using (var scope = _serviceProvider.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            var langRef = await unitOfWork.Entervo_LanguageRef();
            var eventTypeDos = await unitOfWork.EventTypes_Get(langRef);
            foreach (var eventTypeDo in eventTypeDos)
            {
                // Counts every source row passed to Save, so it equals the number of rows read
                // rather than the number of new types.
                addCount++;
                var dbEvent = new EntervoEventTypeDO
                {
                    Details = eventTypeDo.Text,
                    Code = eventTypeDo.EventCode
                };
                db.Save(dbEvent);
                dataAdded = true;
            }
        }

        _logger.LogInformation("{processorName}.Process Import Complete Added {addCount}", _processorName, addCount);
        var message    = $"{_processorName}.Process Import Complete Added {addCount}";
        // Raised as processed on every completed run, including when no rows were read.
        _eventService.EventAdd(ZiuEventEnum.FacilityImportProcessed, message);
        // dataAdded is true exactly when at least one row was read and saved.
        if (dataAdded)
        {
            _topicPublisher.Publish(new DataChangedTopic());
        }
    }
}
