using DorriBex.Common.Mobile.TransportLib.Guids;

namespace DorriBex.Common.Mobile.TransportLib.Messages.Base;

/// <summary>
/// The base for all Mobile App requests.
/// </summary>
public abstract class MobileRequestMessageBase
{
    /// <summary>
    /// These two are structs, so an unset value is Empty rather than null.
    /// </summary>
    public InstallGuid InstallId { get; set; }
    public UserGuid UserGuid { get; set; }
    public string? Token { get; set; }

    public string? AppVersion { get; set; }
    public string? Culture { get; set; }
    /// <summary>
    /// Maps to OperatingSystemTypeEnum
    /// </summary>
    public int OsType { get; set; }

    protected MobileRequestMessageBase()
    {
    }
}
