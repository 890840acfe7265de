using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Message that provides a data snapshot of the SP data
    /// </summary>
    [JsonObject("ZIU.DPReq1")]
    public class DataPushV1RequestMessage : DeviceRequestMessageBase
    {
        /// <summary>
        /// Determine if there are any data lists?
        /// </summary>
        public bool HasData()
        {
            // Returns at the first list with an item, so the order only affects speed, not the
            // result.
            if (Facilities.Any()) return true;
            if (Devices.Any()) return true;
            if (Tariffs.Any()) return true;
            if (Events.Any()) return true;
            if (Movements.Any()) return true;
            if (Sessions.Any()) return true;
            if (Payments.Any()) return true;
            if (IntercomStatistics.Any()) return true;
            // Any list added to this message must also be checked here, or a push holding only
            // that list would report no data.
            if (EventTypes.Any()) return true;

            // Also false when every list is empty, which lets the caller skip sending an empty
            // push.
            return false;
        }

        /// <summary>
        /// Providers Facilities
        /// </summary>
        public List<FacilityDetailMessage> Facilities { get; set; } = new List<FacilityDetailMessage>();

        /// <summary>
        /// Providers Devices
        /// </summary>
        public List<DeviceDetailMessage> Devices { get; set; } = new List<DeviceDetailMessage>();

        /// <summary>
        /// Providers Tariffs
        /// </summary>
        public List<TariffDetailMessage> Tariffs { get; set; } = new List<TariffDetailMessage>();

        /// <summary>
        /// The Providers Events
        /// </summary>
        public List<EventDetailMessage> Events { get; set; } = new List<EventDetailMessage>();

        /// <summary>
        /// The Providers Movements
        /// </summary>
        public List<MovementDetailMessage> Movements { get; set; } = new List<MovementDetailMessage>();

        /// <summary>
        /// The Providers Sessions
        /// </summary>
        public List<SessionDetailMessage> Sessions { get; set; } = new List<SessionDetailMessage>();

        /// <summary>
        /// The Providers Payments
        /// </summary>
        public List<PaymentDetailMessage> Payments { get; set; } = new List<PaymentDetailMessage>();

        /// <summary>
        /// The Providers IntercomStatistics
        /// </summary>
        public List<IntercomStatisticDetailMessage> IntercomStatistics { get; set; } = new List<IntercomStatisticDetailMessage>();

        /// <summary>
        /// The Providers Event types
        /// </summary>
        public List<EventTypeDetailMessage> EventTypes { get; set; } = new List<EventTypeDetailMessage>();



    }
}
