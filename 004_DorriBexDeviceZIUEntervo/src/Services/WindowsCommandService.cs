using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services;
/// <summary> The Windows command service</summary>
/// <seealso cref="WindowsCommandServiceBase" />
/// <seealso cref="IOSCommandService" />
public class WindowsCommandService : WindowsCommandServiceBase, IOSCommandService
{
    private readonly IScopedTopicSubscriber _topicSubscriber;
    /// <summary>Initializes a new instance of the <see cref="WindowsCommandService"/> class.</summary>
    /// <param name="serviceProvider">The service provider.</param>
    /// <param name="logger">The logger.</param>
    /// <param name="eventService">The event service.</param>
    /// <param name="topicSubscriber">The topic subscriber.</param>
    public WindowsCommandService(IServiceProvider serviceProvider, ILogger logger, IZiuEventService eventService, IScopedTopicSubscriber topicSubscriber) : base(serviceProvider, logger, eventService, topicSubscriber)
    {
        _topicSubscriber = topicSubscriber;
    }
    /// <summary>Initialises this instance.</summary>
    public void Initialise()
    {
        // The subscription is made before base initialisation, so a reboot topic received once the
        // service is running calls Reboot.
        _topicSubscriber.Subscribe<IOSCommandService, RebootTopic>(_ => Reboot());
        base.Init<IOSCommandService>();
    }
}
