/*
 * Validation result made of a Success flag, the site's guid and name, a Name and a Message, all
 * strings starting empty. Besides deriving from the base response, it also implements IHasMessage.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation
{
    public class ParkingValidationResponse : MobileResponseMessageBase, IHasMessage
    {
        public bool Success { get; set; }
        public string SiteName { get; set; } = "";
        public SiteGuid SiteGuid { get; set; }
        public string Name { get; set; } = "";
        public string Message { get; set; } = "";
    }
}
