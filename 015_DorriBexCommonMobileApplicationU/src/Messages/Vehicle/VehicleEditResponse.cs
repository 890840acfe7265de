/*
 * Reply to an edit request, with the same shape as VehicleAddResponse: a VehicleDetails item and
 * an ErrorMessage string.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleEditResponse : MobileResponseMessageBase
    {
        public VehicleDetails Item { get; set; } = new();
        public string ErrorMessage { get; set; } = "";
    }
}
