/*
 * Records device events of type ZduEventEnum, with the work done by EventServiceBase and the
 * ZduEventDO record type. It is registered per scope under both IZduEventService and
 * IEventServiceBase. The overridden hooks turn lifecycle notices into fixed events. The explicit
 * interface members forward each immediate and deferred EventAdd overload straight to the base.
 */
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Device.Zdu.DAL.DO;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

[RegisterScoped<IZduEventService>]
[RegisterScoped<DorriBex.Common.DeviceLib.Interfaces.IEventServiceBase>]
public class ZduEventService : EventServiceBase<ZduEventEnum, ZduEventDO>, IZduEventService, IAutoInitialise
{
    public ZduEventService(IServiceProvider serviceProvider, ILogger logger) : base(serviceProvider, logger)
    {
    }

    private static void Initialise(ILogger logger)
    {
        logger.LogDebug("EventService Initialised");
    }

    public override void Reboot_Add()
    {
        EventAdd(ZduEventEnum.Restart);
    }

    public override void ServiceUpdate_Add()
    {
        // The three update hooks share VersionUpdate and differ only by the data text "Zdu", "OS"
        // or "Distro".
        EventAdd(ZduEventEnum.VersionUpdate, "Zdu");
    }

    public override void OSUpdate_Add()
    {
        EventAdd(ZduEventEnum.VersionUpdate, "OS");
    }

    public override void DistroUpdate_Add()
    {
        EventAdd(ZduEventEnum.VersionUpdate, "Distro");
    }

    public override void WormholeReset_Add()
    {
        EventAdd(ZduEventEnum.WormholeReset);
    }

    /// <summary>
    /// These explicit implementations expose the base overloads through IZduEventService, which
    /// OutputService uses to record ManualOpen.
    /// </summary>
    void IZduEventService.EventAdd(ZduEventEnum eventEnum) => base.EventAdd(eventEnum);
    void IZduEventService.EventAdd(ZduEventEnum eventEnum, string data) => base.EventAdd(eventEnum, data);
    void IZduEventService.EventAdd(ZduEventEnum eventEnum, string data, long? dorriBexId) => base.EventAdd(eventEnum, data, dorriBexId);

    void IZduEventService.EventAddDefer(ZduEventEnum eventEnum) => base.EventAddDefer(eventEnum);
    void IZduEventService.EventAddDefer(ZduEventEnum eventEnum, string data) => base.EventAddDefer(eventEnum, data);
    void IZduEventService.EventAddDefer(ZduEventEnum eventEnum, string data, long? dorriBexId) => base.EventAddDefer(eventEnum, data, dorriBexId);
}
