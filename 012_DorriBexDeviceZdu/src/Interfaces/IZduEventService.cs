/*
 * Records device events, optionally with text data and an id. Each EventAdd overload has an
 * EventAddDefer twin taking the same parameters.
 */
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Device.Zdu.Interfaces;

public interface IZduEventService : IEventServiceBase
{
    void EventAdd(ZduEventEnum eventEnum);
    void EventAdd(ZduEventEnum eventEnum,string data);
    void EventAdd(ZduEventEnum eventEnum,string data, long? dorriBexId);
    
    void EventAddDefer(ZduEventEnum eventEnum);
    void EventAddDefer(ZduEventEnum eventEnum,string data);
    void EventAddDefer(ZduEventEnum eventEnum,string data, long? dorriBexId);
}
