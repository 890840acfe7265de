using NodaTime;

namespace DorriBex.Common.DeviceLib.Cache.Objects
{
  /// <summary>
  /// The base type for cached objects, carrying their import time and content hash.
  /// </summary>
  public abstract class SyncObjectBase // abstract as the base type is only used for inheritence
  {
    public Instant ImportInstant { get; set; }
    public string Hash { get; set; } = "";

    protected SyncObjectBase()
    { }
  }
}
