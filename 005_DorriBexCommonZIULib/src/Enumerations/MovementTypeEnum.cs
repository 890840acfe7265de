namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// The movement type
    /// </summary>
    public enum MovementTypeEnum
    {
        /// <summary>
        /// Zero is the default when the provider type is not mapped.
        /// </summary>
        Unknown = 0,
        Entry = 1,
        Exit = 2,
        Entry_Manual = 3,
        Exit_Manual = 4,
        SneakThrough = 5,
        Customer = 6, Subscription = 7, Event = 8, Staff = 9, None = Unknown // ZIU Entervo (004) types
    }
}
