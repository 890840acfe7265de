/*
 * Holds one card's guid, expiry, number, state, type and name, and whether it is tied to sites.
 * Those sites are carried three ways: as guids, as basic site models and as one names string.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Payment
{
    public class CreditCardModel : IContextualService
    {
        public CardGuid Guid { get; set; }
        public string Expiry { get; set; } = "";
        public string Number { get; set; } = "";
        public CreditCardStateEnum State { get; set; }
        public string Name { get; set; } = "";
        public bool IsSite { get; set; }
        public CreditCardTypeEnum Type { get; set; }
        public List<SiteGuid>? SiteGuids { get; set; }
        public List<SiteBasicModel>? Sites { get; set; }
        public string SitesNames { get; set; } = "";
    }
}
