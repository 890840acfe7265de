/*
 * Reply holding a list of PermitFormBasicDetail summaries, which is created empty rather than
 * null.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormsGetResponse : MobileResponseMessageBase
    {
        public List<PermitFormBasicDetail> Items { get; set; } = new List<PermitFormBasicDetail>();
    }
}
