/*
 * Binds the shared event service base to ZIU event codes and ZIUEventDO records and exposes it
 * through IZiuEventService. Every interface method is implemented explicitly and forwards
 * unchanged to the base overload with the same arguments.
 */
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services;
/// <summary> The event service.</summary>
public class ZiuEventService : EventServiceBase<ZiuEventEnum, ZIUEventDO>, IZiuEventService
{
    /// <summary>Initializes a new instance of the <see cref="ZiuEventService" /> class.</summary>
    /// <param name="serviceProvider">The service provider.</param>
    /// <param name="logger">The logger.</param>
    public ZiuEventService(IServiceProvider serviceProvider, ILogger logger) : base(serviceProvider, logger) { }
    /// <summary>Initialises this instance.</summary>
    public void Initialise()
    {
        // Initialises the base for the IZiuEventService interface before logging.
        base.Initialise<IZiuEventService>();
        _logger.LogDebug("EventService Initialised");
    }
    /// <summary>Reboots the Event.</summary>
    public override void Reboot_Add() => EventAdd(ZiuEventEnum.ZiuReboot);
    /// <summary>
    /// Forwarders for immediate adding; the optional data text and nullable dorriBexId are passed
    /// through as given.
    /// </summary>
    void IZiuEventService.EventAdd(ZiuEventEnum eventEnum) => base.EventAdd(eventEnum);
    void IZiuEventService.EventAdd(ZiuEventEnum eventEnum, string data) => base.EventAdd(eventEnum, data);
    void IZiuEventService.EventAdd(ZiuEventEnum eventEnum, string data, long? dorriBexId) => base.EventAdd(eventEnum, data, dorriBexId);
    /// <summary>
    /// Forwarders to the base deferred-add overloads, with the same three argument shapes as
    /// EventAdd.
    /// </summary>
    void IZiuEventService.EventAddDefer(ZiuEventEnum eventEnum) => base.EventAddDefer(eventEnum);
    void IZiuEventService.EventAddDefer(ZiuEventEnum eventEnum, string data) => base.EventAddDefer(eventEnum, data);
    void IZiuEventService.EventAddDefer(ZiuEventEnum eventEnum, string data, long? dorriBexId) => base.EventAddDefer(eventEnum, data, dorriBexId);
}
