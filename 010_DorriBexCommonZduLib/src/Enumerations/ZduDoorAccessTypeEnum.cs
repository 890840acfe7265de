namespace DorriBex.Common.ZduLib.Enumerations;

/// <summary>
/// Byte values are set explicitly; keep them, since Newtonsoft.Json writes enums as numbers by
/// default.
/// </summary>
public enum ZduDoorAccessTypeEnum : byte
{
    NoAccess = 0,
    Public = 1,
    Private = 2,
    // As the door unit decides: everyone may open, or only the allow and temporary lists.
    AllowAll = Public,
    AllowDeny = Private,
}
