namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// Facility Types
    /// </summary>
    public enum FacilityTypeEnum
    {
        /// <summary>
        /// Zero is the default for an unset facility type.
        /// </summary>
        Unknown = 0,
        Site = 1,
        CarPark = 2,
        Compound = 3, Locker = 4 // ZIU Entervo (004) types
    }
}
