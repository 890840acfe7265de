/*
 * Validates the fields of a card entry form and reports each result both as a bool and through the
 * input view's ErrorSet. Each Validate_ method first applies a length rule. When that rule fails,
 * the error text is shown only if the view reports HasEdited, and the message is cleared
 * otherwise. A content check then runs where one exists, and its failure always shows the error.
 * The card number check treats four string parts as one digit sequence for a Luhn checksum. The
 * expiry check turns an MMYY string into the last day of that month. CardType_Get classifies a
 * number by its first four characters.
 */
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Views;
using System.Text.RegularExpressions;
using DorriBex.Mobile.Application.User.Common.Extensions;

namespace DorriBex.Mobile.Application.User.Common.Helpers;

[RegisterSingleton]
public class CreditCardHelper : ICreditCardHelper
{
    private readonly ILocalisationRepository _localisationRepository;

    public CreditCardHelper(ILocalisationRepository localisationRepository)
    {
        _localisationRepository = localisationRepository;
    }

    /// <summary>
    /// Treats the four parts as one joined string without building it: a global index i is mapped
    /// into a part by subtracting the lengths of the parts before it.
    /// </summary>
    private bool LuhnCheck(string cardNumberPart1, string cardNumberPart2, string cardNumberPart3,
        string cardNumberPart4)
    {
        int cardSize = cardNumberPart1.Length + cardNumberPart2.Length + cardNumberPart3.Length +
                       cardNumberPart4.Length;

        long sum = 0;
        int alt = 0;
        // Starts one place left of the final character, which is the check digit, and walks left.
        // Because alt starts at 0, that first digit and every second one after it are doubled.
        // Worked example with 79927398713: the digits before the check digit sum to 67, 67 × 9 =
        // 603, and 603 mod 10 = 3, which matches the final 3.
        for (int i = cardSize - 2; i >= 0; i--)
        {
            int part = i;
            int num;
            if (part < cardNumberPart1.Length)
            {
                num = cardNumberPart1[part] - '0';
            }
            else
            {
                part -= cardNumberPart1.Length;
                if (part < cardNumberPart2.Length)
                {
                    num = cardNumberPart2[part] - '0';
                }
                else
                {
                    part -= cardNumberPart2.Length;
                    if (part < cardNumberPart3.Length)
                    {
                        num = cardNumberPart3[part] - '0';
                    }
                    else
                    {
                        part -= cardNumberPart3.Length;
                        num = cardNumberPart4[part] - '0';
                    }
                }
            }

            sum += alt % 2 == 0 ? GetDouble(num) : num;
            alt++;
        }

        // Multiplying by 9 and keeping the last digit gives the check digit that the other digits
        // require.
        sum *= 9;
        long mod = sum % 10;

        // With an empty last part there is no check digit to compare, so the number is rejected.
        if (cardNumberPart4.Length == 0)
        {
            return false;
        }

        var checkdigit = cardNumberPart4[cardNumberPart4.Length - 1] - '0';
        var result = mod == checkdigit;
        return result;
    }

    /// <summary>
    /// Returns the digit sum of twice the input: 7 → 14 → 1 + 4 = 5. Inputs outside 0 to 9 return
    /// 0.
    /// </summary>
    private static int GetDouble(long i)
    {
        switch (i)
        {
            case 0:
                return 0;

            case 1:
                return 2;

            case 2:
                return 4;

            case 3:
                return 6;

            case 4:
                return 8;

            case 5:
                return 1;

            case 6:
                return 3;

            case 7:
                return 5;

            case 8:
                return 7;

            case 9:
                return 9;
        }

        return 0;
    }

    /// <summary>
    /// Parses the whole string as one integer. For example, "0926" becomes 926, giving month (926 −
    /// 26) / 100 = 9 and year 2000 + 26. expiryDate is then set to the last day of that month at
    /// midnight.
    /// </summary>
    private bool ExpiryCheck(string expiry, ref DateTime expiryDate)
    {
        if (!Int32.TryParse(expiry, out int digits))
        {
            return false;
        }

        int year = 2000 + digits % 100;
        int month = (digits - digits % 100) / 100;

        if (month > 12)
        {
            return false;
        }

        if (month < 1)
        {
            return false;
        }

        // Exceptions from building the date count as an invalid expiry instead of propagating.
        // expiryDate is assigned before the past-date test, so the caller's value changes even
        // when false is returned.
        try
        {
            expiryDate = new DateTime(year, month, 1).AddMonths(1).AddDays(-1);
            if (expiryDate < DateTime.Now)
            {
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public bool Validate_CardNumber(string cardNumberPart1, string cardNumberPart2, string cardNumberPart3,
        string cardNumberPart4, CreditCardNumberInputView input)
    {
        int cardSize = cardNumberPart1.Length + cardNumberPart2.Length + cardNumberPart3.Length +
                       cardNumberPart4.Length;
        // Fewer than 15 characters across the four parts fails before the checksum runs.
        if (cardSize < 15)
        {
            // An untouched field gets its message cleared so the form does not open showing
            // errors; the method still returns false.
            if (input.HasEdited)
            {
                input.ErrorSet(_localisationRepository.CreditCard_CardNumber_Invalid,
                    InputIndicatorEnum.Invalid);
            }
            else
            {
                input.ErrorSet("");
            }

            return false;
        }

        // A checksum failure shows the error whether or not the field was edited.
        if (!LuhnCheck(cardNumberPart1, cardNumberPart2, cardNumberPart3, cardNumberPart4))
        {
            input.ErrorSet(_localisationRepository.CreditCard_CardNumber_Invalid, InputIndicatorEnum.Invalid);
            return false;
        }

        input.ErrorSet();
        return true;
    }

    public bool Validate_Expiry(string value, TextInputView input, ref DateTime expiryDate)
    {
        // Fewer than four characters cannot form MMYY.
        if (value.Length < 4)
        {
            if (input.HasEdited)
            {
                input.ErrorSet(_localisationRepository.CreditCard_Expiry_Invalid, InputIndicatorEnum.Invalid);
            }
            else
            {
                input.ErrorSet("");
            }

            return false;
        }

        if (!ExpiryCheck(value, ref expiryDate))
        {
            input.ErrorSet(_localisationRepository.CreditCard_Expiry_Invalid, InputIndicatorEnum.Invalid);
            return false;
        }

        input.ErrorSet();
        return true;
    }

    public bool Validate_NameOnCard(string value, TextInputView input)
    {
        if (value.Length < 3)
        {
            if (input.HasEdited)
            {
                input.ErrorSet(_localisationRepository.CreditCard_NameOnCard_Invalid, InputIndicatorEnum.Invalid);
            }
            else
            {
                input.ErrorSet("");
            }

            return false;
        }

        input.ErrorSet();
        return true;
    }

    public bool Validate_DisplayName(string value, TextInputView input)
    {
        if (value.Length < 3)
        {
            if (input.HasEdited)
            {
                input.ErrorSet(_localisationRepository.CreditCard_DisplayName_Invalid,
                    InputIndicatorEnum.Invalid);
            }
            else
            {
                input.ErrorSet("");
            }

            return false;
        }

        input.ErrorSet();
        return true;
    }

    public bool Validate_CVV(string ccv, TextInputView input)
    {
        // Only the length is checked: any 3 or 4 characters pass, whatever they contain.
        if (ccv.Length is < 3 or > 4)
        {
            if (input.HasEdited)
            {
                input.ErrorSet(_localisationRepository.CreditCard_CVV_Invalid, InputIndicatorEnum.Invalid);
            }
            else
            {
                input.ErrorSet("");
            }

            return false;
        }

        input.ErrorSet();
        return true;
    }

    /// <summary>
    /// Looks only at the first four characters, and shorter input is Unknown. The patterns are
    /// tried in order and the first match wins: "4111" matches the first, "2720" the second and
    /// "3712" the third.
    /// </summary>
    public CreditCardTypeEnum CardType_Get(string maskedCardNumber)
    {
        if (maskedCardNumber.Length < 4)
        {
            return CreditCardTypeEnum.Unknown;
        }

        string prefix = maskedCardNumber.Substring(0, 4);

        if (Regex.Match(prefix, @"^4[0-9]").Success)
        {
            return CreditCardTypeEnum.Visa;
        }

        // Accepts 51 to 55 followed by two digits, or the four-digit range 2221 to 2720 made up of
        // the 222x, 22[3-9]x, 2[3-6]xx, 27[01]x and 2720 branches.
        if (Regex.Match(prefix,
                @"^(?:5[1-5][0-9]{1}[0-9]|222[1-9]|22[3-9][0-9]|2[3-6][0-9]{1}[0-9]|27[01][0-9]|2720)")
            .Success)
        {
            return CreditCardTypeEnum.MasterCard;
        }

        if (Regex.Match(prefix, @"^(34|37)[0-9]").Success)
        {
            return CreditCardTypeEnum.Amex;
        }

        return CreditCardTypeEnum.Unknown;
    }
}
