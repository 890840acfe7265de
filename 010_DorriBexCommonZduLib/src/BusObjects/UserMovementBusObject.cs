/*
 * Carries one user movement over the bus: the DorriBexId, its instant, a CommonLib movement type,
 * and whether access was granted.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.CommonLib.Enumerations;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.UsrMovBO")]
public class UserMovementBusObject : IotBusObjectBase
{
    public long DorriBexId { get; set; }

    public Instant Instant { get; set; }

    public UserMovementTypeEnum MovementType { get; set; }

    public bool AccessGranted { get; set; }
}
