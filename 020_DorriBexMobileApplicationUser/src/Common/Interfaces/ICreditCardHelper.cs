/*
 * Validation for credit-card entry. Each check takes the raw text and the input view it came from,
 * and returns whether the value passed. Brand detection works on a masked number.
 */
using System;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Views;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ICreditCardHelper
    {
        /// <summary>
        /// The card number comes in four separate parts, with the combined number input view passed
        /// alongside them.
        /// </summary>
        bool Validate_CardNumber(string cardNumberPart1, string cardNumberPart2, string cardNumberPart3, string cardNumberPart4, CreditCardNumberInputView input);
        /// <summary>
        /// When the call succeeds, the parsed expiry date is returned through the ref parameter.
        /// </summary>
        bool Validate_Expiry(string value, TextInputView input, ref DateTime expiryDate);
        bool Validate_NameOnCard(string value, TextInputView input);
        bool Validate_DisplayName(string value, TextInputView input);
        bool Validate_CVV(string ccv, TextInputView input);
        CreditCardTypeEnum CardType_Get(string maskedCardNumber);
    }
}
