namespace DorriBex.Common.ZduLib.Enumerations;

public enum ZduUserPresenceTypeEnum : byte
{
    /// <summary>
    /// Unknown is zero, the unset default; Disabled is 1, PresenceCheck 2.
    /// </summary>
    Unknown = 0,
    Disabled,
    PresenceCheck
}
