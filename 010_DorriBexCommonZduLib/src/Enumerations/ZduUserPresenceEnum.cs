namespace DorriBex.Common.ZduLib.Enumerations;

public enum ZduUserPresenceEnum : byte
{
    /// <summary>
    /// An unset field holds Unknown (zero); Present is 1, NotPresent 2.
    /// </summary>
    Unknown = 0,
    Present,
    NotPresent,
    /// <summary>
    /// Left or passing through: counts as not present.
    /// </summary>
    Transient = NotPresent
}
