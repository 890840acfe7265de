/*
 * Exposes a cache of EntervoPayment items and their HashObjectBase records through
 * IEntervoPaymentObjectCache, forwarding each explicitly implemented member unchanged to the
 * inherited member of CacheObjectRepositoryBase.
 */
using DorriBex.Common.DeviceLib.Cache;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache;

public class EntervoPaymentObjectCache :
    CacheObjectRepositoryBase<EntervoPayment, HashObjectBase>, IEntervoPaymentObjectCache
{
    /// <summary>
    /// EntervoPaymentProcessor calls this before adding, so a hash already stored here turns an
    /// import into a duplicate.
    /// </summary>
    bool IEntervoPaymentObjectCache.Exists(string? hash)
    {
        return Exists(hash);
    }

    List<EntervoPayment> IEntervoPaymentObjectCache.Get(int maxCount)
    {
        return Get(maxCount);
    }

    long IEntervoPaymentObjectCache.Count()
    {
        return Count();
    }

    void IEntervoPaymentObjectCache.Delete(EntervoPayment item)
    {
        Delete(item);
    }

    long IEntervoPaymentObjectCache.ExpireHashes(NodaTime.Instant instant)
    {
        return ExpireHashes(instant);
    }

    void IEntervoPaymentObjectCache.Add(EntervoPayment item)
    {
        Add(item);
    }

    /// <summary>
    /// The processor calls this right after Add(item), and only when hashing is on.
    /// </summary>
    void IEntervoPaymentObjectCache.Add(HashObjectBase hash)
    {
        Add(hash);
    }
}
