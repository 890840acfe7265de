/*
 * Declares the matching cache for EntervoPayment items, with hash-string lookup, bounded batch
 * reads, per-item deletes, counts and Instant-based hash expiry.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces
{
    public interface IEntervoPaymentObjectCache
    {
        bool Exists(string hash);
        List<EntervoPayment> Get(int maxCount);
        long Count();
        void Delete(EntervoPayment item);
        long ExpireHashes(Instant instant);
        void Add(EntervoPayment item);
        void Add(DorriBex.Common.DeviceLib.Cache.Objects.HashObjectBase hash);
    }
}
