/*
 * Exposes a cache of EntervoMovement items and their HashObjectBase records through
 * IEntervoMovementObjectCache, with each interface member implemented explicitly and forwarded
 * unchanged to the same-named inherited member of CacheObjectRepositoryBase.
 */
using DorriBex.Common.DeviceLib.Cache;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache;

public class EntervoMovementObjectCache :
    CacheObjectRepositoryBase<EntervoMovement, HashObjectBase>, IEntervoMovementObjectCache
{
    /// <summary>
    /// The nullable hash goes to the inherited Exists as given; this wrapper adds no null handling
    /// of its own.
    /// </summary>
    bool IEntervoMovementObjectCache.Exists(string? hash)
    {
        return Exists(hash);
    }

    List<EntervoMovement> IEntervoMovementObjectCache.Get(int maxCount)
    {
        return Get(maxCount);
    }

    long IEntervoMovementObjectCache.Count()
    {
        return Count();
    }

    void IEntervoMovementObjectCache.Delete(EntervoMovement item)
    {
        Delete(item);
    }

    long IEntervoMovementObjectCache.ExpireHashes(NodaTime.Instant instant)
    {
        return ExpireHashes(instant);
    }

    void IEntervoMovementObjectCache.Add(EntervoMovement item)
    {
        Add(item);
    }

    /// <summary>
    /// Stores a hash record on its own, separate from the Add that takes a movement item.
    /// </summary>
    void IEntervoMovementObjectCache.Add(HashObjectBase hash)
    {
        Add(hash);
    }
}
