using NodaTime;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cache.Objects;

namespace DorriBex.Common.DeviceLib.Cache
{
  /// <summary>
  /// Meant to be registered as a singleton, so the object list and the hash set are shared by every
  /// caller and live for the whole process.
  /// </summary>
  [ServiceLifeTimeMustBe(Microsoft.Extensions.DependencyInjection.ServiceLifetime.Singleton)]
  public abstract class CacheObjectRepositoryBase<T, H> where T : SyncObjectBase 
                                                where H : HashObjectBase
  {
    /// <summary>
    /// Guarded by its own lock, which is separate from the hash lock, so adding objects and
    /// checking hashes never block each other.
    /// </summary>
    protected readonly List<T> _objects = new List<T>();

    /// <summary>
    /// Keeps each hash together with its Instant so expiry can find it; _hashes is the fast lookup
    /// copy, and both are guarded by this list's lock.
    /// </summary>
    private readonly List<H> _objectHashes = new List<H>();
    private readonly HashSet<string> _hashes = new HashSet<string>();

    protected CacheObjectRepositoryBase()
    {
    }

    /// <summary>
    /// Does this object Hash already exist?
    /// </summary>
    public bool Exists(string hash)
    {
      lock (_objectHashes)
      {
        // Contains on a null hash throws, because HashSet treats null as an ordinary value only
        // when it is added, and here the lookup is done on the shared set.
        return _hashes.Contains(hash);
      }
    }

    /// <summary>
    /// Get up to maxCount logs, without removing them
    /// </summary>
    public List<T> Get(int maxCount)
    {
      lock (_objects)
      {
        // Returns a copy, so callers can iterate and then Delete items without holding the lock; a
        // maxCount of zero or less gives an empty list.
        return _objects.Take(maxCount).ToList();
      }
    }

    /// <summary>
    /// Get the number of logs held in the cache
    /// </summary>
    public long Count()
    {
      lock (_objects)
      {
        return _objects.Count();
      }
    }

    /// <summary>
    /// Remove a specific log from the cache
    /// </summary>
    public void Delete(T item)
    {
      lock (_objects)
      {
        // Removes only the first match, by Equals; if the item is absent nothing happens.
        _objects.Remove(item);
      }
    }

    /// <summary>
    /// Remove any hashes that are past their lifetime (to avoid boundless growth in the cache)
    /// </summary>
    public  long ExpireHashes(Instant instant)
    {
      lock (_objectHashes)
      {
        // Strictly before: an entry whose Instant equals the cutoff is kept.
        var deletedHashes = _objectHashes.RemoveAll(x => x.Instant < instant);
        if (deletedHashes != 0)
        {
          // The set is rebuilt from the surviving entries rather than pruned, so a hash that was
          // added twice stays while any copy of it is still live.
          _hashes.Clear();
          foreach (var hashObject in _objectHashes)
            _hashes.Add(hashObject.Hash);
        }
        // The number of hash entries removed, counting duplicates; it is zero when nothing has
        // expired.
        return deletedHashes;
      }
    }

    /// <summary>
    /// Add a log to the cache
    /// </summary>
    public void Add(T item)
    {
      lock (_objects)
      {
        _objects.Add(item);
      }
    }
    /// <summary>
    /// Add a hash to the cache to inhibit duplicates
    /// </summary>
    public void Add(H item)
    {
      lock (_objectHashes)
      {
        // Adding a hash that is already present keeps one set entry but a second list entry, each
        // of which expires on its own Instant.
        _hashes.Add(item.Hash);
        _objectHashes.Add(item);
      }
    }
  }
}
