/*
 * Request submitting a ValidationData string, optionally tied to a parking session through a
 * nullable SessionGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation
{
    public class ParkingValidationRequest : MobileRequestMessageBase
    {
        public SessionGuid? SessionGuid { get; set; }
        public string ValidationData { get; set; } = "";
    }
}
