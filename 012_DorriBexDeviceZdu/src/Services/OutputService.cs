/*
 * Drives the door relay output by rebuilding its list of outputs from settings when a
 * ConfigChangedTopic arrives and triggering every output when an OpenTopic arrives. Both paths
 * take the same lock, so an open never runs while the list is being destroyed and rebuilt.
 * Initialise only subscribes, so the list stays empty, and opens trigger nothing, until LoadConfig
 * first runs.
 */
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Outputs;
using DorriBex.Device.Zdu.Topics;

namespace DorriBex.Device.Zdu.Services;

[RegisterSingleton]
public class OutputService : IOutputService, IAutoInitialise
{
    /// <summary>
    /// Guards _outputs for LoadConfig and Open, which run from topic handlers and can also be
    /// called directly through IOutputService.
    /// </summary>
    private readonly object _configLock = new object();
    private readonly List<OutputBase> _outputs = new List<OutputBase>();
    private readonly ISettingsRepository _configRepository;
    private readonly IPeripheral _peripheral;
    private readonly ILogger _logger;
    private readonly IZduEventService _eventService;
    private readonly ITopicSubscriber _topicSubscriber;

    public OutputService(ISettingsRepository configRepository, IPeripheral peripheral, ILogger logger, IZduEventService eventService, ITopicSubscriber topicSubscriber)
    {
        _peripheral = peripheral;
        _configRepository = configRepository;
        _logger = logger;
        _eventService = eventService;
        _topicSubscriber = topicSubscriber;
    }

    private void Initialise()
    {
        _topicSubscriber.Subscribe<ConfigChangedTopic>((_) => LoadConfig());
        _topicSubscriber.Subscribe<OpenTopic>((msg) => Open(msg));
        _logger.LogDebug("OutputService Initialised");
    }

    public void LoadConfig()
    {
        // Sync
        lock (_configLock)
        {
            // Remove Old
            foreach (var output in _outputs)
            {
                // Old outputs are destroyed before Clear, because after Clear they are no longer
                // reachable.
                output.Destroy();
            }

            _outputs.Clear();

            // Create
            if (_configRepository.OutputDoorDurationMS > 0)
            {
                // A relay is created only for a positive duration; OutputDoorDurationMS of 0
                // leaves the list empty, so later opens trigger nothing.
                var output = new RelayOutput(_logger, _peripheral, _configRepository.OutputDoorPort, _configRepository.OutputDoorDurationMS);
                _outputs.Add(output);
                // Initialise runs after the output is added, still under the lock, so Open cannot
                // reach it first.
                output.Initialise();
            }
        }
    }

    public void Open(OpenTopic topic)
    {
        lock (_configLock)
        {
            foreach (var output in _outputs)
            {
                output.Trigger(topic.OpenMovementEvent);
            }

            // A null movement event, as sent by the pipe's Door.Open command, is recorded as
            // ManualOpen even when no output exists.
            if (topic.OpenMovementEvent == null)
                _eventService.EventAdd(Common.ZduLib.Enumerations.ZduEventEnum.ManualOpen);
        }
    }
}
