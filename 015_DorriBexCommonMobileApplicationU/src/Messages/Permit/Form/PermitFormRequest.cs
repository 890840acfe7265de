/*
 * Request naming one permit form by the pair of SiteGuid and PermitFormGuid that
 * PermitFormBasicDetail also carries.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormRequest : MobileRequestMessageBase
    {
        public SiteGuid SiteGuid { get; set; }
        public PermitFormGuid PermitFormGuid { get; set; }
    }
}
