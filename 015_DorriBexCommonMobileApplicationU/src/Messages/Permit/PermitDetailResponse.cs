/*
 * Wraps one PermitDetail, created empty on construction so Item is non-null until replaced.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitDetailResponse : MobileResponseMessageBase
    {
		public PermitDetail Item { get; set; } = new PermitDetail();
	}
}
