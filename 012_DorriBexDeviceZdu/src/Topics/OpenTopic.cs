/*
 * Topic message carrying one OpenMovementEvent, which is set at construction and cannot be
 * reassigned from outside the class.
 */
using NodaTime;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.Zdu.Movement.Events;

namespace DorriBex.Device.Zdu.Topics
{
    public class OpenTopic : ITopicMessage
    {
        public OpenMovementEvent OpenMovementEvent { get; private set; }

        public OpenTopic(OpenMovementEvent openMovementEvent)
        {
            OpenMovementEvent = openMovementEvent;
        }
    }
}
