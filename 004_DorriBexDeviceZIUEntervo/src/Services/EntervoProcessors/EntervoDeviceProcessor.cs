/*
 * Imports the device list from the Entervo database into the local repository when a topic asks
 * for it. Initialise subscribes two triggers, and both pass through a provisioning check before
 * calling the base class's ProcessNow. The work itself is in the ProcessNow_Do override. It reads
 * every device row through a unit of work and saves one EntervoDeviceDO per row. It then records a
 * processing event and publishes DataChangedTopic when at least one row was saved, so other local
 * processors can react. Initialise must run before any topic can start an import.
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
using DorriBex.Device.EntervoLib.Enums;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Topics;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

/// <summary>
/// Registered as scoped; the processor keeps only injected services in its fields, and each import
/// opens its own DI scope for the database services.
/// </summary>
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoDeviceProcessor : ProcessorBase<IEntervoDeviceProcessor>, IEntervoDeviceProcessor
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IClock _clock;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IZiuEventService _eventService;
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ILogger _logger;
    private const string _processorName = "DeviceProcessor";

    public EntervoDeviceProcessor(
        IServiceProvider serviceProvider,
        IClock clock,
        IScopedTopicSubscriber topicSubscriber,
        ITopicPublisher topicPublisher,
        IZiuEventService eventService,
        IProvisioningConfig provisioningConfig,
        ILogger logger) : base(_processorName, serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _clock = clock;
        _topicSubscriber = topicSubscriber;
        _topicPublisher = topicPublisher;
        _eventService = eventService;
        _provisioningConfig = provisioningConfig;
        _logger = logger;
    }

    /// <inheritdoc />
    public void Initialise()
    {
        // A devices request always runs the import. A ProcessNow topic runs it only for "*" or
        // "SiteInfo".
        _topicSubscriber.Subscribe<IEntervoDeviceProcessor, DevicesRequestTopic>(
            new ProcessScopedTopicAnonymous<DevicesRequestTopic>(ProcessNow_Trigger));
        _topicSubscriber.Subscribe<IEntervoDeviceProcessor, ProcessNowTopic>(
            new ProcessScopedTopic<ProcessNowTopic>(ProcessNow_Trigger_Topic));
        _logger.LogDebug("{processorName} Initialised", _processorName);
    }

    /// <summary>
    /// Any other process type returns false without importing. The "*" test is an exact match,
    /// while "SiteInfo" matches in any case, so "siteinfo" also starts an import.
    /// </summary>
    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        if (topic.ProcessType == "*")
        {
            return ProcessNow_Trigger();
        }

        if (String.Compare(topic.ProcessType, "SiteInfo", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return ProcessNow_Trigger();
        }

        return false;
    }

    /// <summary>
    /// Both subscriptions share this entry. A device that is not provisioned returns false and
    /// nothing is imported.
    /// </summary>
    private bool ProcessNow_Trigger()
    {
        // check if device provisioned before processing
        if (!_provisioningConfig.IsProvisioned)
        {
            return false;
        }

        return ProcessNow();
    }

    /// <inheritdoc />
    protected override async Task ProcessNow_Do(object? data)
    {
        // dirtyRecord decides whether DataChangedTopic is published. recordCount feeds the log and
        // event text and counts the rows handed to Save.
        var dirtyRecord = false;
        var recordCount = 0;
        // The scope keeps the repository and unit of work alive for this import only; it has ended
        // before the log entry, the event and the publish below.
        using (var scope = _serviceProvider.CreateScope())
        {
            //get database repository
            var ciuRepo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            // Devices_GetAll is started here and awaited once at the foreach, so the loop walks
            // the completed result.
            var allWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>().Devices_GetAll();

            foreach (var entervoLoop in await allWork)
            {
                recordCount++;
                var newRecord = new DAL.DO.EntervoDeviceDO();
                // The clock is read once per row, so rows from one run can carry slightly
                // different import instants.
                newRecord.ImportInstant = _clock.GetCurrentInstant();
                newRecord.Details = entervoLoop.CLONGTEXT;
                newRecord.Code = entervoLoop.SOBJKEY2.ToString();
                // GetValueOrDefault turns a null SGRPKEY or SDEVTYPE into 0, so Facility or
                // NativeType then reads "0".
                newRecord.Facility = entervoLoop.SGRPKEY.GetValueOrDefault().ToString();
                newRecord.NativeType = entervoLoop.SDEVTYPE.GetValueOrDefault().ToString();
                // Type stores the mapped DeviceTypeEnum as an int, while NativeType keeps the raw
                // Entervo code as text.
                newRecord.Type = (int)MapType(entervoLoop.SDEVTYPE.GetValueOrDefault());
                ciuRepo.Save(newRecord);
                dirtyRecord = true;
            }
        }

        //log it
        _logger.LogInformation("{processorName}.Process Import Complete Added {addCount}", _processorName, recordCount);
        var eventDetail = $"{_processorName}.Process Import Complete Added {recordCount}";
        // The event is written even when no rows were read, with text such as
        // "DeviceProcessor.Process Import Complete Added 0".
        _eventService.EventAdd(ZiuEventEnum.ProcessingDAC, eventDetail);

        // With zero rows nothing is published, so listeners are not woken for an empty import.
        if (dirtyRecord)
        {
            //local trigger to processors
            _topicPublisher.Publish<DataChangedTopic>(new());
        }
    }

    /// <summary>
    /// Groups Entervo device types into DeviceTypeEnum values. The int cast is not checked, so any
    /// value not listed, including codes unknown to DevTypeEnum, returns UNKW.
    /// </summary>
    private DeviceTypeEnum MapType(int type)
    {
        switch ((DevTypeEnum)type)
        {
            //IAK
            case DevTypeEnum.InAndOutClosedByEntry:
            case DevTypeEnum.InAndOutOpenByEntry:
                return DeviceTypeEnum.IAK;
            //OAK
            case DevTypeEnum.Exit:
            case DevTypeEnum.ExitBackDoor:
                return DeviceTypeEnum.OAK;
            //CAPT, SHL
            case DevTypeEnum.InAndOutBackDoor:
                return DeviceTypeEnum.CAPT;
            //CPT
            case DevTypeEnum.Lpty:
            case DevTypeEnum.LptyBackdoor:
                return DeviceTypeEnum.CPT;
        }

        return DeviceTypeEnum.UNKW;
    }
}
