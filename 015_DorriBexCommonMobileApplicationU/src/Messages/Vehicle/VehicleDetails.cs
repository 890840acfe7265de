/*
 * Synced vehicle record. Unlike in the add and edit requests, Lpr here is a plain bool rather than
 * a nullable one, and the record has no TimeZone field, only the nullable ExpireDateLocal.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleDetails : SyncMessageBase
    {
        public string Plate { get; set; } = "";
        public CountryGuid? Country { get; set; }
        public string State { get; set; } = "";
        public VehicleTypeGuid Type { get; set; }
        public bool Lpr { get; set; }
        public string DisplayName { get; set; } = "";
        public LocalDate? ExpireDateLocal { get; set; }
    }
}
