/*
 * Common shape for movement events: each exposes an Instant timestamp.
 */
using NodaTime;

namespace DorriBex.Device.Zdu.Movement.Events;

public interface IMovementEvent
{
    public Instant Instant { get; }
}
