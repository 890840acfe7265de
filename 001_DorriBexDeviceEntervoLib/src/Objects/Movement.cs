/*
 * Mutable data object implementing IBillingMovement: a movement's local and UTC generation times,
 * plus string fields that start empty rather than null.
 */
using System;
using DorriBex.Device.EntervoLib.Interfaces;

namespace DorriBex.Device.EntervoLib.Objects
{
    public class Movement : IBillingMovement
    {
        /// <summary>
        /// Both times stay at DateTime.MinValue unless set, since the constructor assigns nothing.
        /// </summary>
        public DateTime LocalTimeGenerated { get; set; }
        public DateTime UTCTimeGenerated { get; set; }
        public string ID { get; set; } = "";
        public string Text { get; set; } = "";
        public string Entity_1_ID { get; set; } = "";
        public string Entity_2_ID { get; set; } = "";
        public string Transition { get; set; } = "";
        public Movement()
        {

        }
    }
}
