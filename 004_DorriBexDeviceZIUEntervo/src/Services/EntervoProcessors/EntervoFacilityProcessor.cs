/*
 * Imports facility records from the Entervo unit of work into the local repository when a
 * facilities request topic or a matching process-now topic arrives. Initialise wires both topics
 * to triggers, which refuse to run until provisioning is complete and then hand off to the base
 * class ProcessNow. This class supplies the import itself in the ProcessNow_Do override. Each
 * import records its count in the event service and, when rows were saved, publishes
 * DataChangedTopic.
 */
using DorriBex.Device.EntervoLib.Enums;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoFacilityProcessor(
        IServiceProvider serviceProvider,
        IClock clock,
        IScopedTopicSubscriber topicSubscriber,
        ITopicPublisher topicPublisher,
        IZiuEventService eventService,
        IProvisioningConfig provisioningConfig,
        ILogger logger)
    : ProcessorBase<IEntervoFacilityProcessor>(_processorName, serviceProvider), IEntervoFacilityProcessor
{
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly IClock _clock = clock;
    private readonly IScopedTopicSubscriber _topicSubscriber = topicSubscriber;
    private readonly ITopicPublisher _topicPublisher = topicPublisher;
    private readonly IZiuEventService _eventService = eventService;
    private readonly IProvisioningConfig _provisioningConfig = provisioningConfig;
    private readonly ILogger _logger = logger;
    private const string _processorName = "FacilityProcessor";


    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoFacilityProcessor, FacilitiesRequestTopic>(ProcessNow_Trigger);
        _topicSubscriber.Subscribe<IEntervoFacilityProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);
        _logger.LogDebug("{processorName} Initialised", _processorName);
    }

    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        // A ProcessType of "*" always triggers. Otherwise only "SiteInfo", compared
        // case-insensitively, reaches the trigger, and the && short-circuit returns false for any
        // other value without running it.
        if (topic.ProcessType == "*") return ProcessNow_Trigger();
        return string.Compare(topic.ProcessType, "SiteInfo", StringComparison.OrdinalIgnoreCase) == 0 && ProcessNow_Trigger();
    }

    private bool ProcessNow_Trigger()
    {
        // Until the device is provisioned no import is attempted, and the caller gets false.
        if (!_provisioningConfig.IsProvisioned)
            return false;

        return ProcessNow();
    }

    protected override async Task ProcessNow_Do(object? data)
    {
        bool dataChanged = false;
        int addCount = 0;
        // The repository and unit of work come from a fresh scope, so they are disposed when this
        // import finishes rather than living as long as this scoped processor.
        using (var scope = _serviceProvider.CreateScope())
        {
            var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();

            var source = await unitOfWork.Facilities_GetAll();
            foreach (var geometry in source)
            {
                // Each source row becomes a new record stamped with the clock's instant at that
                // row. A null SDEVTYPE is passed to MapType as 0.
                var dest = new EntervoFacilityDO
                {
                    ImportInstant = _clock.GetCurrentInstant(),

                    Details = geometry.CLONGTEXT,
                    Code = geometry.SOBJKEY1.ToString(),
                    Type = (int)MapType(geometry.SDEVTYPE.GetValueOrDefault()),
                };

                repository.Save(dest);
                // dataChanged is true exactly when addCount is above zero. An empty source still
                // logs and records an event with "Added 0" but publishes nothing.
                dataChanged = true;
                addCount++;
            }
        }

        _logger.LogInformation("{processorName}.Process Import Complete Added {addCount}", _processorName, addCount);

        var message = $"{_processorName}.Process Import Complete Added {addCount}";
        _eventService.EventAdd(ZiuEventEnum.EntervoParkingAreaImport, message);

        if (dataChanged)
            _topicPublisher.Publish(new DataChangedTopic());
    }

    /// <summary>
    /// Only the compound and locker device types have a facility type of their own. Any other
    /// value, including one outside DevTypeEnum, maps to Unknown.
    /// </summary>
    private FacilityTypeEnum MapType(int type)
    {
        switch ((DevTypeEnum)type)
        {
            case DevTypeEnum.TYPE_COMPOUND: return FacilityTypeEnum.Compound;
            case DevTypeEnum.TYPE_LOCKER: return FacilityTypeEnum.Locker;
        }
        return FacilityTypeEnum.Unknown;
    }
}
