/*
 * Contract for recording ZIUEventEnum events. EventAdd and EventAddDefer each come in three
 * overloads that add optional text data and a nullable id. PublishDeferred handles the deferred
 * events, and Initialise comes first.
 */
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IEventService
    {
        void Initialise();
        void EventAdd(ZIUEventEnum eventEnum);
        void EventAdd(ZIUEventEnum eventEnum, string data);
        void EventAdd(ZIUEventEnum eventEnum, string data, long? dorriBexId);
        void EventAddDefer(ZIUEventEnum eventEnum);
        void EventAddDefer(ZIUEventEnum eventEnum, string data);
        void EventAddDefer(ZIUEventEnum eventEnum, string data, long? dorriBexId);
        void PublishDeferred();
    }
}
