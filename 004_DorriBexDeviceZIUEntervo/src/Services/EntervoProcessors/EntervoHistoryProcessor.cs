/*
 * Runs history imports for a requested time block and reports the outcome. Initialise subscribes
 * Process to ProcessHistoryTopic. Process picks the events, movements or payments processor by the
 * topic's ProcessType and has it import the From–To range. It then writes a failed, no-data or
 * success event and sends a HistoryBlockBusObject through the IoT provider, carrying the block
 * Guid, the counts and the elapsed time. An exception thrown by an import is reported the same
 * way, with an error count of one.
 */
namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoHistoryProcessor(
        IServiceProvider serviceProvider,
        ICorrelationContext correlationContext,
        IIotProvider iotProvider,
        IZiuEventService eventService,
        IScopedTopicSubscriber topicSubscriber,
        ILogger logger) : IEntervoHistoryProcessor
{
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly IScopedTopicSubscriber _topicSubscriber = topicSubscriber;
    private readonly ICorrelationContext _correlationContext = correlationContext;
    private readonly IIotProvider _iotProvider = iotProvider;
    private readonly IZiuEventService _eventService = eventService;
    private readonly ILogger _logger = logger;
    private const string _processorName = "HistoryProcessor";

    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoHistoryProcessor, ProcessHistoryTopic>(Process);
        _logger.LogDebug("{processorName} Initialised", _processorName);
    }
    
    /// <summary>
    /// Returns true on both the success path and the exception path, so the topic is treated as
    /// handled even when the import threw. The outcome travels in the bus message instead.
    /// </summary>
    private async Task<bool> Process(ProcessHistoryTopic topic)
    {
        // Wall-clock start used for ProcessTimeMS. The later int cast truncates, so 1234.7 ms is
        // sent as 1234.
        var start = DateTime.Now;
        ImportResultModel result;
        try
        {
            // ProcessType matching is case-insensitive, so "events" and "EVENTS" both select the
            // event processor.
            if (string.Compare(topic.ProcessType, "Events", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Processors are resolved from the injected provider on each call, not from a new
                // scope.
                result = await _serviceProvider.GetRequiredService<IEntervoEventProcessor>().ProcessHistory(topic.FromDateTime, topic.ToDateTime);
            }
            else if (string.Compare(topic.ProcessType, "Movements", StringComparison.OrdinalIgnoreCase) == 0)
            {
                result = await _serviceProvider.GetRequiredService<IEntervoMovementProcessor>().ProcessHistory(topic.FromDateTime, topic.ToDateTime);
            }
            else if (string.Compare(topic.ProcessType, "Payments", StringComparison.OrdinalIgnoreCase) == 0)
            {
                result = await _serviceProvider.GetRequiredService<IEntervoPaymentProcessor>().ProcessHistory(topic.FromDateTime, topic.ToDateTime);
            }
            else
            {
                // An unrecognised ProcessType runs no import and is reported under the processor
                // name "Unknown".
                result = new ImportResultModel("Unknown");
            }
        }
        catch(Exception ex)
        {
            // The block Guid is upper-cased in every log, event and message here. Dates are
            // formatted to the minute, so seconds are dropped.
            _logger.LogError(ex, "Error importing History for {object} {guid}", topic.ProcessType, topic.BlockGuid.ToString().ToUpper());
            var failMessage = $"{topic.ProcessType}.HistoryProcess Import Failed {topic.FromDateTime.ToString("yyyy-MM-dd'T'HH:mm", null)} {topic.ToDateTime.ToString("yyyy-MM-dd'T'HH:mm", null)} {topic.BlockGuid.ToString().ToUpper()}";
            _eventService.EventAdd(ZiuEventEnum.EntervoHistoryFailed, failMessage);
            // The failure message sets ErrorCount to 1 and leaves the add and pass counts unset,
            // so the receiver sees the block as failed.
            await _iotProvider.MessageSend(_correlationContext, new HistoryBlockBusObject
            {
                Guid = topic.BlockGuid,
                ErrorCount = 1,
                ProcessTimeMS = (int)(DateTime.Now - start).TotalMilliseconds
            });
            return true;
        }

        TimeSpan duration = DateTime.Now - start;

        _logger.LogInformation("{processorName}.HistoryProcess Import Complete {fromDateTime} {toDateTime} Added {addCount}, error {errorCount}, passes {passCount} {guid}",
            result.ProcessorName, topic.FromDateTime.ToString("yyyy-MM-dd'T'HH:mm", null), topic.ToDateTime.ToString("yyyy-MM-dd'T'HH:mm", null), result.AddCount, result.ErrorCount, result.PassCount, topic.BlockGuid.ToString().ToUpper());

        var message = $"{result.ProcessorName}.HistoryProcess Import Complete {topic.FromDateTime.ToString("yyyy-MM-dd'T'HH:mm", null)} {topic.ToDateTime.ToString("yyyy-MM-dd'T'HH:mm", null)} Added {result.AddCount}, error {result.ErrorCount}, passes {result.PassCount} {topic.BlockGuid.ToString().ToUpper()}";
        // Errors take precedence, so a block with 5 adds and 1 error is recorded as failed. Only
        // an error-free block with zero adds counts as no-data.
        if (result.ErrorCount > 0)
        {
            _eventService.EventAdd(ZiuEventEnum.EntervoHistoryFailed, message);
        }
        else if (result.AddCount == 0)
        {
            _eventService.EventAdd(ZiuEventEnum.EntervoHistoryNoData, message);
        }
        else
        {
            _eventService.EventAdd(ZiuEventEnum.EntervoHistorySuccess, message);
        }

        var busObject = new HistoryBlockBusObject
        {
            Guid = topic.BlockGuid,
            AddCount = result.AddCount,
            ErrorCount = result.ErrorCount,
            PassCount = result.PassCount,
            ProcessTimeMS = (int)duration.TotalMilliseconds
        };
        await _iotProvider.MessageSend(_correlationContext, busObject);

        return true;
    }
}
