/*
 * Request to add a vehicle. It holds the plate, an optional country, the state, the type, a
 * display name, an optional Lpr flag, an optional local expiry date and an optional time zone
 * name.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle
{
    public class VehicleAddRequest : MobileRequestMessageBase
    {
        public string Plate { get; set; } = "";

        public CountryGuid? Country { get; set; }

        public string State { get; set; } = "";

        public VehicleTypeGuid Type { get; set; }

        public string DisplayName { get; set; } = "";

        public bool? Lpr { get; set; }

        /// <summary>
        /// ExpireDateLocal is a LocalDate with no time zone. The optional TimeZone string is sent
        /// beside it.
        /// </summary>
        public LocalDate? ExpireDateLocal { get; set; }

        public string? TimeZone { get; set; }
    }
}
