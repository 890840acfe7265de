/*
 * One synced localised string: its key, text and locale, plus the base's sync level, Guid and
 * deleted flag.
 */
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;

public sealed class LocalisationDetails() : SyncMessageBase
{
    public string? Key { get; set; }
    public string? Value  { get; set; }
    public LocaleEnum Locale  { get; set; }
}
