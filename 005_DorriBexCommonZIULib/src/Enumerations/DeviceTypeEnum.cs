namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// Device types
    /// </summary>
    public enum DeviceTypeEnum
    {
        /// <summary>
        /// Zero is the default, so an unset or unmapped type reads as Unknown.
        /// </summary>
        Unknown = 0,
        Entry= 1,
        Exit = 2,
        AutomaticPayStation = 3,
        ManualPayStation = 4, 
        TransferColumn = 5,
        IAK = 6, OAK = 7, CAPT = 8, CPT = 9, UNKW = Unknown // ZIU Entervo (004) types
    }
}
