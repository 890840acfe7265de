/*
 * Reply to a permit cancel request, carrying the permit's PermitDetail and a message, both
 * non-null when constructed.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitCancelResponse : MobileResponseMessageBase
    {
		public PermitDetail Item { get; set; } = new PermitDetail();
		public string Message { get; set; } = "";
    }
}
