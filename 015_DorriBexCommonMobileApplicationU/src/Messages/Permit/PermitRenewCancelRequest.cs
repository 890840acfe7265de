/*
 * Request naming a permit by PermitGuid; by name it pairs with PermitDetail's CanRenewCancel flag.
 */
using System;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitRenewCancelRequest : MobileRequestMessageBase
    {
		public PermitGuid Guid { get; set; }
    }
}
