namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// The payment type
    /// </summary>
    public enum PaymentTypeEnum
    {
        /// <summary>
        /// Zero is the default when the payment method is not mapped.
        /// </summary>
        Unknown = 0,
        Cash = 1,
        Card = 2,
        OtherCash = 3, Facility = 4 // ZIU Entervo (004) types
    }
}
