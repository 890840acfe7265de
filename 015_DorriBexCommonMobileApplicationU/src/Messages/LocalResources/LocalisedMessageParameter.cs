using System;
using NodaTime;
using NodaTime.Text;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources
{
    /// <summary>
    /// A parameter's Value is always text. Type records how the text was produced so it can be read
    /// back.
    /// </summary>
    public class LocalisedMessageParameter
    {
        public string Value { get; set; } = "";
        public MessageParameterTypeEnum Type { get; set; }

        /// <summary>
        /// This public constructor lets a deserialiser create the object. The others are internal,
        /// so callers outside this assembly set Value and Type themselves.
        /// </summary>
        public LocalisedMessageParameter()
        {
        }

        internal LocalisedMessageParameter(string value)
        {
            this.Value = value;
            this.Type = MessageParameterTypeEnum.StringType;
        }

        internal LocalisedMessageParameter(string value, MessageParameterTypeEnum type)
        {
            this.Value = value;
            this.Type = type;
        }

        internal LocalisedMessageParameter(LocalDateTime value)
        {
            // The GeneralIso pattern writes date and time to whole seconds only, so any fractional
            // second is dropped.
            this.Value = LocalDateTimePattern.GeneralIso.Format(value);
            this.Type = MessageParameterTypeEnum.DateTimeType;
        }

        internal LocalisedMessageParameter(decimal value)
        {
            // Keeps every decimal place of the amount and uses the current culture's separator, as the
            // reader parses it. For example, 7.00 gives "7.00", 3.14 gives "3.14", and 12.5 may become "12,5".
            this.Value = value.ToString();
            this.Type = MessageParameterTypeEnum.CurrencyType;
        }
    }
}
