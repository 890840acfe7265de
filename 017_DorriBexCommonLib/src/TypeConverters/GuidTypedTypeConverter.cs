/*
 * TypeConverter for any IGuidTyped type T. Text is converted in by creating a new T and calling
 * Bind with the text, and a T is converted out as the string form of ToGuid(). Any other source or
 * destination type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using DorriBex.CommonLib.Interfaces;

namespace DorriBex.CommonLib.TypeConverters
{
    /// <summary>
    /// Converts a Guid typed value to and from its text form: Bind reads the text, ToGuid writes it.
    /// </summary>
    public class GuidTypedTypeConverter<T> : TypeConverter
       where T : IGuidTyped, new()
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                // The new() constraint on T is what allows this construction; Bind then fills the
                // instance.
                var result = new T();
                result.Bind(text);
                return result;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is T typed)
                return typed.ToGuid().ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
