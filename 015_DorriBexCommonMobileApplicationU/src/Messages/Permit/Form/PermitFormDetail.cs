/*
 * Full permit form as sent in PermitFormResponse. It holds instructions text, an ordered list of
 * fields typed by FieldMessageBase, and the site and form guids. It derives from MessageBase
 * rather than MobileMessageBase.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormDetail : MessageBase
    {
        public string Instructions { get; set; } = "";
        public List<FieldMessageBase> Fields { get; set; } = new List<FieldMessageBase>();
        public SiteGuid SiteGuid { get; set; }
        public PermitFormGuid PermitFormGuid { get; set; }
    }
}
