/*
 * Tracks one user movement from its creation instant: the movement type, which starts as None,
 * whether a door opened, the related open event and a settable completion instant.
 */
using NodaTime;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Device.Zdu.Movement.Events;

namespace DorriBex.Device.Zdu.Movement;

public class MovementContext
  {
    public Instant Created { get; private set; }
    public Instant Completed { get; set; }

    public UserMovementTypeEnum MovementType { get; set; }
    public bool HasOpened { get; set; }
    public OpenMovementEvent? OpenMovementEvent { get; set; }

    public MovementContext(Instant instant)
    {
      Created = instant;
      MovementType = UserMovementTypeEnum.None;
    }
  }
