/*
 * Confirms the provisional session whose id SessionProvisionalResponse returned as
 * ProvisionalSessionGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class SessionProvisionalConfirmRequest : MobileRequestMessageBase
    {
		public SessionProvisionalGuid ProvisionalSessionGuid { get; set; }
	}
}
