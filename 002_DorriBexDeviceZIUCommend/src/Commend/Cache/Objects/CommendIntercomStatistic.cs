/*
 * Holds one hourly intercom statistic for a site and NOC flag, with call count, duration and wait
 * totals and a wait-time grouping, and builds a versioned hash of its values.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.EncryptionLib.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Commend.Cache.Objects
{
    public class CommendIntercomStatistic : SyncObjectBase
    {
        public LocalDate Date { get; set; }
        public int Hour { get; set; }
        public Guid SiteGuid { get; set; }
        public bool IsNoc { get; set; }
        public long CallCount { get; set; }
        public long DurationSeconds { get; set; }
        public long WaitTimeSeconds { get; set; }
        public Dictionary<int, int> WaitTimeGrouping { get; set; } = new Dictionary<int, int>();

        /// <summary>
        /// The hash covers date, hour, site, NOC flag and the three totals, joined with literal $$
        /// separators, but not WaitTimeGrouping, so a change only in the grouping gives the same
        /// hash; the result carries a V1: prefix.
        /// </summary>
        public string Hash_Get_V1(IUnsecureHashProvider unsecuredHashProvider)
        {
            var msg = $"$${Date}$${Hour}$${SiteGuid}$${IsNoc}$${CallCount}$${DurationSeconds}$${WaitTimeSeconds}$$";
            return "V1:" + unsecuredHashProvider.Generate(msg);
        }
    }
}
