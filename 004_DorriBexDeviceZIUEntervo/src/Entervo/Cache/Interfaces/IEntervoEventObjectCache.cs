/*
 * Declares a cache of EntervoEvent items alongside hash records. Items are read in batches of at
 * most maxCount and deleted one at a time, and hashes expire by Instant.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces
{
    public interface IEntervoEventObjectCache
    {
        bool Exists(string hash);
        List<EntervoEvent> Get(int maxCount);
        long Count();
        void Delete(EntervoEvent item);
        long ExpireHashes(Instant instant);

        void Add(EntervoEvent item);
        void Add(DorriBex.Common.DeviceLib.Cache.Objects.HashObjectBase hash);
    }
}
