/*
 * Extends the shared event service contract with overloads keyed by ZiuEventEnum, plus deferred
 * variants.
 */
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface IZiuEventService : IEventServiceBase
    {
        void Initialise();

        /// <summary>
        /// The new modifier hides any inherited EventAdd of matching signature, so callers holding
        /// only IEventServiceBase see the base versions.
        /// </summary>
        new void EventAdd(ZiuEventEnum eventEnum);
        new void EventAdd(ZiuEventEnum eventEnum, string data);
        new void EventAdd(ZiuEventEnum eventEnum, string data, long? dorriBexId);
        void EventAddDefer(ZiuEventEnum eventEnum);
        void EventAddDefer(ZiuEventEnum eventEnum, string data);
        void EventAddDefer(ZiuEventEnum eventEnum, string data, long? dorriBexId);
    }
}
