/*
 * Holds one permit's synced fields: site, name, number, status and optional start and end dates,
 * which are calendar dates with no time of day or zone.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using NodaTime;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
    public class PermitSyncDetails : SyncMessageBase
    {
        public SiteGuid SiteGuid { get; set; }

        public string Name { get; set; } = "";

        public string Number { get; set; } = "";

        /// <summary>
        /// Nullable, so either date may be absent.
        /// </summary>
        public LocalDate? StartDateLocal { get; set; }

        public LocalDate? EndDateLocal { get; set; }

        public PermitStatusEnum Status { get; set; }
    }
}
