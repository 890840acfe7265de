/*
 * Request that names one permit by its PermitGuid; PermitDetailResponse carries back a
 * PermitDetail.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitDetailRequest : MobileRequestMessageBase
	{
		public PermitGuid Guid { get; set; }
	}
}
