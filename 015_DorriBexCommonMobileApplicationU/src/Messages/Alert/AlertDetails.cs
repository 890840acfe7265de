/*
 * Alert record that travels through sync as a SyncMessageBase. It carries a time, a colour, an
 * icon, an optional linked object, a read flag, and a heading and body text.
 */
using System;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Alert
{
    public class AlertDetails : SyncMessageBase
    {
        /// <summary>
        /// Holds NodaTime's default Instant until a real time is assigned.
        /// </summary>
        public Instant Instant { get; set; } = new();
        public AlertColorEnum Color { get; set; }
        public AlertIconEnum Icon { get; set; }
        /// <summary>
        /// ObjectType and ObjectGuid are both nullable, so an alert need not point at any object.
        /// </summary>
        public AlertObjectTypeEnum? ObjectType { get; set; }
        public Guid? ObjectGuid { get; set; }
        public bool Read { get; set; }
        public string Heading { get; set; } = ""!;
        public string Body { get; set; } = ""!;
    }
}
