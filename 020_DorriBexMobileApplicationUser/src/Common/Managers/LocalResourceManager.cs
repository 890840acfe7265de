/*
 * Fills the shared localisation repository's public properties for the current UI culture. It
 * layers attribute defaults with database overrides, so the most specific locale's values win.
 * Initialise subscribes to LocalisationChangedTopic and then runs the first load. Each load works
 * through three locales in order: the language-only locale, then the generic locale, then the
 * exact culture, each with defaults followed by overrides. Only after that does it call the
 * repository's own Initialise. Both the attribute defaults and the database keys are matched by
 * reflecting over LocalisationRepository's public instance properties. GetLocals reports the same
 * candidate locales, most specific first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Repositories;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using Console = System.Console;

namespace DorriBex.Mobile.Application.User.Common.Managers
{
    [RegisterSingleton]
    public class LocalResourceManager : ILocalResourceManager, IAutoInitialise
    {
        /// <summary>
        /// Used to open a short-lived scope for each database read of override strings.
        /// </summary>
        private readonly IServiceScopeFactory _factory;
        private readonly ILocalisationRepository _localisationRepository;   
        private readonly ITopicSubscriber _topicSubscriber;
        
        public LocalResourceManager(
            IServiceScopeFactory factory,
            ILocalisationRepository localisationRepository,
            ITopicSubscriber topicSubscriber)
        {
            _factory = factory;
            _localisationRepository = localisationRepository;
            _topicSubscriber = topicSubscriber;
        }

        private void Initialise()
        {
            // Any later localisation change reruns the whole layered load, not just the part that
            // changed.
            _topicSubscriber.Subscribe<LocalisationChangedTopic>(topic => LoadData());

            LoadData();
        }

        private void LoadData()
        {
            var currentLanguageAndLocale = CultureInfo.CurrentUICulture;

            // Example for culture "zh-HK": the two-letter name "zh" maps to a locale only if
            // LocaleEnum has a member named zh; otherwise the base locale falls back to en_au.
            var defaultLocale = MapSpecificCulture(currentLanguageAndLocale.TwoLetterISOLanguageName) ?? LocaleEnum.en_au;

            // Continuing the example, "zh-HK" becomes "zh_hk", which the Chinese region table maps
            // to zh_cht. The exact-culture lookup below returns a value only if a member named
            // zh_hk exists.
            LocaleEnum? lcidLocale = MapGenericCulture(currentLanguageAndLocale.Name);

            LocaleEnum? actualLocale = MapSpecificCulture(currentLanguageAndLocale.Name);

            //Always load defaults first...
            LoadDefaultValuesForLocale(locale: defaultLocale, defaultLocale: LocaleEnum.en_au);
            // Overrides are loaded after the defaults so that database values replace attribute
            // values for the same locale. Only this base pass passes en_au as a fallback, so any
            // property with an en_au attribute gets at least that text.
            LoadOverrideValuesForLocale(locale: defaultLocale);

            // This is compared only with the base locale, not with the exact locale. When the
            // generic and exact locales are the same, that locale is loaded twice, and the second
            // pass gives the same result.
            if (lcidLocale != null && lcidLocale != defaultLocale)
            {
                // A null fallback means that properties with no attribute for this locale keep the
                // value from the previous pass.
                LoadDefaultValuesForLocale(locale: lcidLocale.Value, defaultLocale: null);
                LoadOverrideValuesForLocale(locale: lcidLocale.Value);
            }

            if (actualLocale != null && defaultLocale != actualLocale)
            {
                LoadDefaultValuesForLocale(locale: actualLocale.Value, defaultLocale: null);
                LoadOverrideValuesForLocale(locale: actualLocale.Value);
            }
            
            // This runs last, so the repository's own initialisation sees the fully layered
            // values.
            _localisationRepository.Initialise();
        }
        
        /// <summary>
        /// Returns candidate locale names from most specific to least, and the list may repeat
        /// entries. For "en-AU" the exact and generic lookups both give en_au, so the list is
        /// en_au, en_au, the base locale (en if that member exists, otherwise en_au), and then
        /// en_au again.
        /// </summary>
        public List<string> GetLocals()
        {
            var locals = new List<string>();
            var currentLanguageAndLocale = CultureInfo.CurrentUICulture;

            var defaultLocale = MapSpecificCulture(currentLanguageAndLocale.TwoLetterISOLanguageName) ?? LocaleEnum.en_au;

            LocaleEnum? lcidLocale = MapGenericCulture(currentLanguageAndLocale.Name);

            LocaleEnum? actualLocale = MapSpecificCulture(currentLanguageAndLocale.Name);

            if (actualLocale != null)
            {
                locals.Add(actualLocale.ToString());
            }
            if (lcidLocale != null)
            {
                locals.Add(lcidLocale.ToString());
            }

            locals.Add(defaultLocale.ToString());
            locals.Add(LocaleEnum.en_au.ToString());

            return locals;
        }

        private void LoadDefaultValuesForLocale(LocaleEnum locale, LocaleEnum? defaultLocale)
        {
            // The reflection runs against the concrete LocalisationRepository type. The injected
            // instance must therefore be a LocalisationRepository, or PropertyInfo.SetValue
            // throws.
            PropertyInfo[] properties = typeof(LocalisationRepository).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo property in properties)
            {
                //Get all values that has the attribute...
                object[] attrsInfo = property.GetCustomAttributes(typeof(LocalisableDefaultAttribute), true)!;

                // Holds the fallback locale's attribute text; it stays null when no attribute for
                // the fallback locale was seen.
                string defaultValue = null!;
                bool found = false;

                foreach (var attr in attrsInfo)
                {
                    var locAttr = attr as LocalisableDefaultAttribute;
                    if (locAttr != null)
                    {
                        // An exact locale match is written immediately and ends the scan. If
                        // several attributes carry the fallback locale, the last one before any
                        // exact match is kept.
                        if (locAttr.Locale == locale)
                        {
                            property.SetValue(_localisationRepository, locAttr.Value);
                            found = true;
                            break;
                        }
                        else if (defaultLocale.HasValue == true && locAttr.Locale == defaultLocale.Value)
                        {
                            defaultValue = locAttr.Value;
                        }
                    }
                }

                // The fallback is applied only when there was no exact match. With a null
                // fallback, nothing is written and the property keeps its earlier value.
                if (found == false && defaultValue != null)
                {
                    property.SetValue(_localisationRepository, defaultValue);
                }
            }
        }
       
        private void LoadOverrideValuesForLocale(LocaleEnum locale)
        {
            // The enum member name, for example "en_au", is the language key used for the database
            // lookup.
            string lang = locale.ToString()!;

            List<LocalisedStringDO> values;
            // The scope and its repository are disposed as soon as the rows have been read.
            using (var scope = _factory.CreateScope())
            {
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                values = repo.LocalisedStrings_GetFor_Lang(lang); //Fetch from the DB!
            }

            // When a locale has no overrides, the reflection pass is skipped entirely.
            if (values.Count == 0)
            {
                return;
            }

            PropertyInfo[] properties = typeof(LocalisationRepository).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo prop in properties)
            {
                // Duplicate keys are only written to the console. The first matching row in list
                // order is the one applied.
                if (values.Count(x => x.Key == prop.Name) > 1)
                {
                    Console.WriteLine("Too many Localisations values for " + prop.Name);
                }

                var val = values.FirstOrDefault(x => x.Key == prop.Name);

                if (val != null)
                {
                    // Rows whose key matches no property name are never applied.
                    prop.SetValue(_localisationRepository, val.Value);
                }

            }
        }

        private LocaleEnum? MapGenericCulture(string language)
        {
            // Lower-cases and swaps hyphens for underscores, so "zh-TW" becomes "zh_tw" to match
            // the enum member naming.
            language = language.ToLower().Replace("-", "_");

            switch (language)
            {
                // Traditional Chinese covers Taiwan, Hong Kong and Macau, plus zh_cht itself.
                // Simplified Chinese covers mainland China and Singapore, plus zh_chs.
                case "zh_cht":
                case "zh_tw":
                case "zh_hk":
                case "zh_mo":
                    return LocaleEnum.zh_cht;
                case "zh_chs":
                case "zh_cn":
                case "zh_sg":
                    return LocaleEnum.zh_chs;
                default:
                    // Any name outside the Chinese groups falls back to the same case-insensitive
                    // member-name match as MapSpecificCulture.
                    foreach (var locale in Enum.GetValues(typeof(LocaleEnum)).Cast<LocaleEnum>())
                    {
                        if (string.CompareOrdinal(locale.ToString().ToLower(), language) == 0)
                        {
                            return locale;
                        }
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Compares the normalised name with each LocaleEnum member's lower-cased name and returns
        /// the first match, or null if none match.
        /// </summary>
        private LocaleEnum? MapSpecificCulture(string language)
        {
            language = language.ToLower().Replace("-", "_");

            foreach (var locale in Enum.GetValues(typeof(LocaleEnum)).Cast<LocaleEnum>())
            {
                if (string.CompareOrdinal(locale.ToString().ToLower(), language) == 0)
                {
                    return locale;
                }
            }

            return null;
        }
    }
}
