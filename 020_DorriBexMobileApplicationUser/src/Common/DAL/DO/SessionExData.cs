/*
 * Plain data shapes for extra session details: add-on lines with an optional gross amount, timed
 * events, and an alert panel with a heading, optional expiry, colour, icon and a message of keyed
 * texts plus typed parameters.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using System;
using System.Collections.Generic;

namespace DorriBex.Mobile.Application.User.Common.DAL.DO
    {
    public class SessionAddOnExData
        {
        public string Text { get; set; } = "";
        /// <summary>
        /// Nullable, so a missing amount stays distinct from zero.
        /// </summary>
        public decimal? AmountGross { get; set; }
        }

    public class SessionEventExData
        {
        public SessionEndUserEventTypeEnum Type { get; set; }
        public string Details { get; set; } = "";
        /// <summary>
        /// LocalDateTime carries no time zone, unlike the panel's Instant expiry.
        /// </summary>
        public LocalDateTime DateTime { get; set; }
        public decimal? Value { get; set; }
        }

    public class SessionPanelExData
        {
        public class MessageParameterData
            {
            public MessageParameterTypeEnum Type { get; set; }
            public string Value { get; set; } = "";
            }

        public class MessageData
            {
            /// <summary>
            /// Both collections start empty rather than null, so callers can add entries at once.
            /// </summary>
            public Dictionary<string, string> Messages { get; set; } = new Dictionary<string, string>();
            public List<MessageParameterData> Parameters { get; set; } = new List<MessageParameterData>();
            }

        public string Heading { get; set; } = "";
        public Instant? Expiry { get; set; }
        /// <summary>
        /// No initializer, so this stays null until assigned.
        /// </summary>
        public MessageData Message { get; set; }
        public AlertColorEnum Color { get; set; }
        public AlertIconEnum Icon { get; set; }
        }
    }
