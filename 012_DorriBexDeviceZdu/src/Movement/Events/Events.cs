/*
 * Defines movement events that record when an event happened, for which DorriBex id, whether a
 * door may open and whether it did. OpenMovementEvent holds the access, presence and door response
 * state, and CanOpen derives permission from access and presence. The phone subclass adds signal
 * strength and the phone's reported details.
 */
using NodaTime;
using DorriBex.Common.BluetoothTransportLib.Enumerations;
using DorriBex.Device.Zdu.Enumerations;

namespace DorriBex.Device.Zdu.Movement.Events;

public interface IMovementEvent
{
  Instant Instant { get; }
  long DorriBexId { get; }
  bool DidOpen { get; set; }
  bool CanOpen { get; }
}

public abstract class OpenMovementEvent : IMovementEvent
{
  public Instant Instant { get; private set; }

  public long DorriBexId { get; private set; }

  public EventAccessEnum Access { get; set; }

  public EventPresenceEnum Presence { get; set; }

  public DoorResponseEnum Response { get; set; }

  public bool DidOpen { get; set; }

  /// <summary>
  /// New events start with access undecided (Unknown, which can open) and in progress; checks
  /// downstream decide Access or switch Presence to deny.
  /// </summary>
  protected OpenMovementEvent(Instant instant, long dorriBexId)
  {
    Instant = instant;
    DorriBexId = dorriBexId;
    Access = EventAccessEnum.Unknown;
    Presence = EventPresenceEnum.Allow;
    Response = DoorResponseEnum.InProgress;
    DidOpen = false;
  }
  /// <summary>
  /// Opening is blocked only by Deny or DenyBlackList access or by Deny presence; any other access
  /// value, including the initial Unknown, allows it.
  /// </summary>
  public bool CanOpen
  {
    get
    {
      if (Access == EventAccessEnum.Deny)
      {
        return false;
      }

      if (Access == EventAccessEnum.DenyBlackList)
      {
        return false;
      }

      if (Presence == EventPresenceEnum.Deny)
      {
        return false;
      }

      return true;
    }
  }
}

public class PhoneOpenMovementEvent : OpenMovementEvent
{
  public long RSSI { get; set; }
  public string? PhoneMan { get; set; }
  public string? PhoneType { get; set; }

  public PhoneOpenMovementEvent(Instant instant, long dorriBexId, long rssi, string? phoneMan, string? phoneType) : base(instant, dorriBexId)
  {
    RSSI = rssi;
    PhoneMan = phoneMan;
    PhoneType = phoneType;
  }
}
