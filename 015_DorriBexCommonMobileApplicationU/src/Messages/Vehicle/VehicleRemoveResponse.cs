/*
 * Reply to a remove request that exposes its ErrorMessage through IHasErrorMessage. The string
 * defaults to empty.
 */
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleRemoveResponse : MobileResponseMessageBase, IHasErrorMessage
    {
        public string ErrorMessage { get; set; } = "";
    }
}
