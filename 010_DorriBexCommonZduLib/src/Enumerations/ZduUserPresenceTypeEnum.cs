namespace DorriBex.Common.ZduLib.Enumerations;

public enum ZduUserPresenceTypeEnum : byte
{
    /// <summary>
    /// Unknown is zero, the unset default; Disabled is 1, PresenceCheck 2.
    /// </summary>
    Unknown = 0,
    Disabled,
    PresenceCheck,
    /// <summary>
    /// The user's setting adds nothing: the door's presence rule applies to them as it stands.
    /// </summary>
    Ignore = PresenceCheck
}
