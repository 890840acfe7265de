/*
 * One card record delivered through sync: display name, number string, state, expiry, linked site
 * ids and an IsSite flag.
 */
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardDetails : SyncMessageBase
    {
        public string DisplayName { get; set; } = ""!;
        public string Number { get; set; } = ""!;
        public CreditCardStateEnum State { get; set; }
        /// <summary>
        /// Expiry is a full zone-less LocalDateTime, not just a month and year.
        /// </summary>
        public LocalDateTime Expiry { get; set; }
        public List<SiteGuid> SiteGuids { get; set; } = [];
        public bool IsSite { get; set; }
    }
}
