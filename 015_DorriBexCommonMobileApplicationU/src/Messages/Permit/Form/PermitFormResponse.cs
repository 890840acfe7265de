/*
 * Reply holding one PermitFormDetail, which is created empty by default so the property is not
 * null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form
{
    public class PermitFormResponse : MobileResponseMessageBase
    {
        public PermitFormDetail PermitForm { get; set; } = new PermitFormDetail();
    }
}
