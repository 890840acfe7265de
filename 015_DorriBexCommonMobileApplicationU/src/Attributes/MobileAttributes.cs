using System;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Attributes
{
    
    /// <summary>
    /// When applied to a value, indicates whether the runtime should disable the automatic translation of the value
    /// when it is retrieved via transports.
    /// 
    /// Can be applied across all locales or targeted on a per-locale basis.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Property,
        AllowMultiple = true)
    ]
    public sealed class DisableAutoTranslationAttribute : Attribute
    {
        /// <summary>
        /// Disables the automatic translation of the value for all locales.
        /// </summary>
        public DisableAutoTranslationAttribute()
        {
            
        }

        /// <summary>
        /// Disables the automatic translation of the value for a given locale.
        /// </summary>
        public DisableAutoTranslationAttribute(LocaleEnum locale)
        {
            Locale = locale;
        }

        /// <summary>
        /// Locale for which the attribute applies.
        /// 
        /// Null indicates the attribute applies to all locales.
        /// </summary>
        public LocaleEnum? Locale
        {
            get;
        }
    }
    
    /// <summary>
    /// When applied to a value, indicates whether the runtime should return a localised default for the value
    /// when it is null or in an unknown state. 
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Property,
        AllowMultiple = true)
    ]
    public sealed class LocalisableDefaultAttribute : Attribute
    {
        /// <summary>
        /// Both locale and text are required. With AllowMultiple set, one property can carry a
        /// default for each locale.
        /// </summary>
        public LocalisableDefaultAttribute(LocaleEnum Locale, string DefaultText)
        {
            this.Locale = Locale;
            Value = DefaultText;
        }
        
        public LocaleEnum Locale { get; }
        public string Value { get; }
    }
}
