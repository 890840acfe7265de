/*
 * Caches intercom statistic objects with their hashes on the shared repository base, and adds one
 * removal that matches by statistic key rather than by hash.
 */
using DorriBex.Common.DeviceLib.Cache;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Objects;

namespace DorriBex.Device.ZIU.Commend.Commend.Cache
{
    public class CommendIntercomStatisticObjectCache : CacheObjectRepositoryBase<CommendIntercomStatistic, HashObjectBase>, ICommendIntercomStatisticObjectCache
    {
        public bool RemoveExisting(CommendIntercomStatistic item)
        {
            // Matches on Date, Hour, SiteGuid and IsNoc only, so an entry with different totals
            // still counts; returns true when one or more entries were removed.
            return _objects.RemoveAll(x => x.Date == item.Date && x.Hour == item.Hour && x.SiteGuid == item.SiteGuid && x.IsNoc == item.IsNoc) > 0;
        }
    }
}
