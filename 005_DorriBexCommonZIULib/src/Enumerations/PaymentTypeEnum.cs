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
        Card = 2
    }
}
