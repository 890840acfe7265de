/*
 * Contract for the intercom statistic cache: hash lookup, batch reads capped by maxCount,
 * counting, deletion, key-based removal, hash expiry against an instant that returns a count, and
 * adding either statistics or hash records.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Objects;

namespace DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces
{
    public interface ICommendIntercomStatisticObjectCache
    {
        bool Exists(string hash);
        List<CommendIntercomStatistic> Get(int maxCount);
        long Count();
        void Delete(CommendIntercomStatistic item);
        bool RemoveExisting(CommendIntercomStatistic item);
        long ExpireHashes(Instant instant);
        void Add(CommendIntercomStatistic item);
        void Add(HashObjectBase hash);
    }
}
