/*
 * Reply carrying two strings, PreAuth_Token and Url, each initialised empty so an unset one is not
 * null.
 */
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardCredentialsResponse : MobileResponseMessageBase
    {
        public string PreAuth_Token { get; set; } = "";
        public string Url { get; set; } = "";
    }
}
