/*
 * Hash paired with an Instant; the cache expires entries whose Instant is earlier than a cutoff.
 */
using NodaTime;

namespace DorriBex.Common.DeviceLib.Cache.Objects
{
  public class HashObjectBase
  {
    public Instant Instant { get; set; }
    public string Hash { get; set; } = "";

    public HashObjectBase()
    { }
  }
}
