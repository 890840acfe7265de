/*
 * One setting keyed by ZduSettingEnum with its value held as text; the typed constructors turn
 * long and bool values into strings.
 */
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Common.ZduLib.Messages;

public class SettingSyncDetail : MessageBase
{
    public ZduSettingEnum Setting { get; set; }

    public string Value { get; set; } = "";

    public bool Deleted { get; set; }

    public ulong SyncLevel { get; set; }

    public SettingSyncDetail()
    { }

    /// <summary>
    /// Every typed constructor funnels through here, so Deleted is always false for entries built
    /// with a value.
    /// </summary>
    public SettingSyncDetail(ZduSettingEnum setting, string value, ulong syncLevel)
    {
        Setting = setting;
        Value = value;
        SyncLevel = syncLevel;
        Deleted = false;
    }

    public SettingSyncDetail(ZduSettingEnum setting, long value, ulong syncLevel)
        : this(setting, value.ToString(), syncLevel)
    {
    }

    /// <summary>
    /// bool.ToString gives the capitalised "True" or "False".
    /// </summary>
    public SettingSyncDetail(ZduSettingEnum setting, bool value, ulong syncLevel)
        : this(setting, value.ToString(), syncLevel)
    {
    }
}
