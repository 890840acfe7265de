/*
 * Request to remove the vehicle identified by Guid, which is a non-nullable VehicleGuid value.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleRemoveRequest : MobileRequestMessageBase
    {
        public VehicleGuid Guid { get; set; }
    }
}
