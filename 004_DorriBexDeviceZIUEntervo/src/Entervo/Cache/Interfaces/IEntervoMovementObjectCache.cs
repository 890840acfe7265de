/*
 * Declares the same cache shape for EntervoMovement items: lookups by hash string, bounded batch
 * reads, single deletes, counts, and hash expiry against an Instant.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces
{
    public interface IEntervoMovementObjectCache
    {
        bool Exists(string hash);
        List<EntervoMovement> Get(int maxCount);
        long Count();
        void Delete(EntervoMovement item);
        long ExpireHashes(Instant instant);
        void Add(EntervoMovement item);
        void Add(DorriBex.Common.DeviceLib.Cache.Objects.HashObjectBase hash);
    }
}
