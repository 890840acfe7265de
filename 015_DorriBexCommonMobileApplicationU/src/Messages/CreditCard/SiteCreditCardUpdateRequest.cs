/*
 * Request that sets which sites, given as a list of SiteGuid values, a card identified by CardGuid
 * is linked to.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class SiteCreditCardUpdateRequest : MobileRequestMessageBase
    {
        public List<SiteGuid> SiteGuids { get; set; } = [];

        public CardGuid Guid { get; set; }
    }
}
