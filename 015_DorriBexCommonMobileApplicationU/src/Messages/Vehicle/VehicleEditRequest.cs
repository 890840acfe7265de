/*
 * Request to edit the vehicle named by Guid. It has no plate, country or state fields, so it can
 * send only the type, display name, Lpr flag, expiry date and time zone, and the nullable ones may
 * be left null.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleEditRequest : MobileRequestMessageBase
    {
        public VehicleGuid Guid { get; set; }
        public VehicleTypeGuid Type { get; set; }
        public string DisplayName { get; set; } = "";
        public bool? Lpr { get; set; }
        public LocalDate? ExpireDateLocal { get; set; }
        public string? TimeZone { get; set; }
    }
}
