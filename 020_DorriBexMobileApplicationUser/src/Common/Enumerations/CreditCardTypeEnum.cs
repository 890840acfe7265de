/*
 * Card brands, with Unknown as the zero value.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum CreditCardTypeEnum
    {
        Unknown = 0,
        Visa = 1,
        MasterCard = 2,
        Amex = 3
    }
}
