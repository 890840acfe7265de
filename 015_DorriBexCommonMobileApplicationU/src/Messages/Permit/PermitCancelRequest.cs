/*
 * Request message naming, by its PermitGuid, the permit whose cancellation is asked for.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitCancelRequest : MobileRequestMessageBase
    {
		public PermitGuid Guid { get; set; }
    }
}
