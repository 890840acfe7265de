/*
 * Sync record pairing a LocaleEnum with a Key and a Value string. It is sealed and marked
 * Obsolete, so any use is warned about and pointed at the transport library's LocalisationDetails.
 */
using System;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources
{
    [Obsolete("Use DorriBex.Common.Mobile.TransportLib.Messages.LocalResources.LocalisationDetails")]
    public sealed class LocalisedStringDetails : SyncMessageBase
    {
        public LocaleEnum Locale { get; set; }
        public string Key { get; set; } = "";
        public string Value { get; set; } = "";
    }
}
