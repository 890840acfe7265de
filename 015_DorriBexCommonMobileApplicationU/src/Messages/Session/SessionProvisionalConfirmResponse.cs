/*
 * Result of confirming a provisional session: a generic error, the SessionGuid, an Expired flag
 * and SessionDetails, which stays null unless set.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class SessionProvisionalConfirmResponse : MobileResponseMessageBase
    {
		public string GenericError { get; set; } = "";
		public SessionGuid SessionGuid { get; set; }
		public bool Expired { get; set; }
		public SessionDetails Session { get; set; }
	}
}
