/*
 * Declares event recording on top of IEventServiceBase. After Initialise, events go through
 * EventAdd or EventAddDefer, each overloaded to take just the enum, the enum with string data, or
 * the enum with data and an id.
 */
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IZiuEventService : IEventServiceBase
    {
        void Initialise();

        void EventAdd(ZiuEventEnum eventEnum);
        void EventAdd(ZiuEventEnum eventEnum, string data);
        /// <summary>
        /// dorriBexId may be null when the event has no related record.
        /// </summary>
        void EventAdd(ZiuEventEnum eventEnum, string data, long? dorriBexId);

        /// <summary>
        /// The Defer overloads mirror the three EventAdd signatures one for one.
        /// </summary>
        void EventAddDefer(ZiuEventEnum eventEnum);
        void EventAddDefer(ZiuEventEnum eventEnum, string data);
        void EventAddDefer(ZiuEventEnum eventEnum, string data, long? dorriBexId);
    }
}
