/*
 * Acts on a session transfer, naming it and the chosen option by plain System.Guid values.
 */
using System;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class SessionTransferProcessRequest : MobileRequestMessageBase
    {
        public Guid SessionTransferGuid { get; set; }
        public Guid Option { get; set; }
	}
}
