namespace DorriBex.Device.Zdu.Enumerations
{
    /// <summary>
    /// The numeric values are set explicitly; keep the numbers unchanged if members are reordered.
    /// </summary>
    public enum EventAccessEnum
    {
        Allow = 0x00,
        AllowWhiteList = 0x01,
        Unknown = 0x02,
        Deny = 0x03,
        DenyBlackList = 0x04,
        AllowTemporaryWhiteList = 0x05,
    }
}
