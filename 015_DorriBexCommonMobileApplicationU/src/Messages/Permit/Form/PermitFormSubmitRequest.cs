/*
 * Submits values for a permit form identified by its site and form guids. Each ValueMessageBase
 * carries a FormFieldGuid, the same type as the Guid on FieldMessageBase.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormSubmitRequest : MobileRequestMessageBase
    {
        public List<ValueMessageBase> Values { get; set; } = new List<ValueMessageBase>();
        public SiteGuid SiteGuid { get; set; }
        public PermitFormGuid PermitFormGuid { get; set; }
    }
}
