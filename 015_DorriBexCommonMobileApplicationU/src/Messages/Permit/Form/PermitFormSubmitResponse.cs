/*
 * Reply to a submission that returns the list of values, each able to carry its own Error. It also
 * holds a nullable UserPermitGuid and a nullable Message, so a reply may come back without a
 * permit.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormSubmitResponse : MobileResponseMessageBase
    {
        public List<ValueMessageBase> Values { get; set; } = new List<ValueMessageBase>();

        public PermitGuid? UserPermitGuid { get; set; }

        public string? Message { get; set; }
    }
}
