namespace DorriBex.Device.Zdu.Enumerations
{
    /// <summary>
    /// The numeric values are set explicitly and 0x02 is skipped; keep the numbers unchanged if
    /// members are reordered.
    /// </summary>
    public enum EventAccessEnum
    {
        Allow = 0x00,
        AllowWhiteList = 0x01,
        Deny = 0x03,
        DenyBlackList = 0x04,
        AllowTemporaryWhiteList = 0x05,
    }
}
