/*
 * Exposes a cache of EntervoEvent items and their HashObjectBase records through
 * IEntervoEventObjectCache, implementing each interface member explicitly and forwarding it
 * unchanged to the same-named inherited member of CacheObjectRepositoryBase.
 */
using DorriBex.Common.DeviceLib.Cache;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache;

public class EntervoEventObjectCache :
    CacheObjectRepositoryBase<EntervoEvent, HashObjectBase>, IEntervoEventObjectCache
{
    bool IEntervoEventObjectCache.Exists(string? hash)
    {
        return Exists(hash);
    }

    List<EntervoEvent> IEntervoEventObjectCache.Get(int maxCount)
    {
        return Get(maxCount);
    }

    long IEntervoEventObjectCache.Count()
    {
        return Count();
    }

    void IEntervoEventObjectCache.Delete(EntervoEvent item)
    {
        Delete(item);
    }

    /// <summary>
    /// Passes the instant through untouched; the long returned is whatever the inherited
    /// ExpireHashes reports.
    /// </summary>
    long IEntervoEventObjectCache.ExpireHashes(NodaTime.Instant instant)
    {
        return ExpireHashes(instant);
    }

    void IEntervoEventObjectCache.Add(EntervoEvent item)
    {
        Add(item);
    }

    /// <summary>
    /// Two Add overloads let a bare hash record be stored apart from an item; the compiler picks
    /// the overload from the argument's static type.
    /// </summary>
    void IEntervoEventObjectCache.Add(HashObjectBase hash)
    {
        Add(hash);
    }
}
