/*
 * Request carrying one long Version value on top of what MobileRequestMessageBase provides.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardCredentialsRequest : MobileRequestMessageBase
    {
        public long Version { get; set; } 
    }
}
