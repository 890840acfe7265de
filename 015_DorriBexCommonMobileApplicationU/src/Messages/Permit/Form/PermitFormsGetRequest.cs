/*
 * Request naming a single site by its SiteGuid, and nothing else.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormsGetRequest : MobileRequestMessageBase
    {
        public SiteGuid SiteGuid { get; set; }
    }
}
