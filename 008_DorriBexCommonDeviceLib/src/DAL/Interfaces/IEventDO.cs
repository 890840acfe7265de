using NodaTime;

namespace DorriBex.Common.DeviceLib.DAL.Interfaces
{
  public interface IEventDO
  {
    Instant Instant { get; set; }
    /// <summary>
    /// When this is null the row is a general log entry, not tied to a DorriBex entity.
    /// </summary>
    long? DorriBexId { get; set; } // Null for general log entries, to be populated for entries with a DorriBexId (like voucher impression, location visit and push)
    string Data { get; set; } // JSON serialised data
  }

  public interface IEventDO<E> : IEventDO
  {
    E EventType { get; set; }
  }
}
