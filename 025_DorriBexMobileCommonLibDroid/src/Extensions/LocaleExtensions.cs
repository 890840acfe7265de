using System;
using System.Globalization;
using System.Linq;

using Java.Util;

using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
    public static class LocaleExtensions
    {
        /// <summary>
        /// Tries the full locale name, then its language part alone, and falls back to "en" if
        /// neither is a known culture, so this never throws for an unknown locale.
        /// </summary>
        public static CultureInfo ToCultureInfo(this Locale locale)
        {
            var dotNetCompliantCultureCode = GetDotNetCompliantCultureCode(locale);
            // Sometimes the .Net compliant culture code is recognized, Awesome
            try
            {
                return CultureInfo.GetCultureInfo(dotNetCompliantCultureCode);
            }
            catch
            {
                // Still no luck, eh?

                // Will some of the regional info be parsable, use the Two letter iso-code nd see if that does the trick
                var twoLetterCultureCode = GetTwoLetterCultureCode(dotNetCompliantCultureCode);
                try
                {
                    // Getting Warmer
                    return CultureInfo.GetCultureInfo(twoLetterCultureCode);
                }
                catch
                {
                    // OK, we've tried enough, return en
                    return CultureInfo.GetCultureInfo("en");
                }
            }
        }

        /// <summary>
        /// A Locale printing as "pt_BR" becomes "pt-BR"; a null ToString gives an empty code.
        /// </summary>
        private static string GetDotNetCompliantCultureCode(Locale locale)
        {
            // Android uses underscores where .Net uses dashes for culture naming
            return (locale.ToString() ?? "").Replace('_', '-');
        }

        /// <summary>
        /// "pt-BR" gives "pt"; a code without dashes comes back unchanged.
        /// </summary>
        private static string GetTwoLetterCultureCode(string cultureCode)
        {
            // Just return the first part of the full culture code
            return cultureCode.Split('-').FirstOrDefault() ?? "";
        }

        public static string GetDescription(this LocaleEnum locale)
        {
            return locale.ToString();
        }

        /// <summary>
        /// Matches the exact, case-sensitive enum member name; blank input or no match gives null.
        /// </summary>
        public static LocaleEnum? GetEnumForValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) // Early exit trap
                return null;

            foreach (var loopVariable in Enum.GetValues(typeof(LocaleEnum)).Cast<LocaleEnum>())
            {
                var cultureValue = loopVariable.GetDescription();
                if (cultureValue != value)
                    continue;
                return loopVariable;
            }

            return null;
        }
    }
}
