/*
 * Summary of one permit form, holding its name plus the site and form guids, as listed by
 * PermitFormsGetResponse. The form's fields arrive separately, in a PermitFormDetail inside
 * PermitFormResponse.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormBasicDetail : MobileMessageBase
    {
        public string Name { get; set; } = "";
        public SiteGuid SiteGuid { get; set; }
        public PermitFormGuid PermitFormGuid { get; set; }
    }
}
