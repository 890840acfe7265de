namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations
{
    /// <summary>
    /// Invalid is 0, so an unset value reads as Invalid.
    /// </summary>
    public enum CreditCardStatusEnum
    {
        Invalid,
        Valid,
        /// <summary>
        /// Not known yet: to be checked again.
        /// </summary>
        Unknown
    }
}
