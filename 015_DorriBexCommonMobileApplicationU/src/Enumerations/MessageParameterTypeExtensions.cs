using DorriBex.CommonLib.Interfaces;

// ReSharper disable once CheckNamespace
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    /// <summary>
    /// Extensions methods for the immutable <see cref="MessageParameterTypeGuid"/> and <see cref="MessageParameterTypeEnum"/> object.
    /// </summary>
    public static class MessageParameterTypeExtensions
    {
        /// <summary>
        /// Null yields an empty string, kept apart from StringType's localised text.
        /// </summary>
        public static string GetDescription(this MessageParameterTypeGuid? guid, IMessageParameterTypeLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return guid.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// StringType has its own localised text here even though pick-lists leave it out; a GUID
        /// that matches none of the three gives an empty string.
        /// </summary>
        public static string GetDescription(this MessageParameterTypeGuid guid, IMessageParameterTypeLocaliser localisationRepository)
        {
            if (guid == MessageParameterTypeGuid.StringType)
            {
                return localisationRepository.Mobile_Enumeration_MessageParameterType_StringType;
            }
            else if (guid == MessageParameterTypeGuid.DateTimeType)
            {
                return localisationRepository.Mobile_Enumeration_MessageParameterType_DateTimeType;
            }
            else if (guid == MessageParameterTypeGuid.CurrencyType)
            {
                return localisationRepository.Mobile_Enumeration_MessageParameterType_CurrencyType;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Null yields an empty string, the same as the GUID overload.
        /// </summary>
        public static string GetDescription(this MessageParameterTypeEnum? type, IMessageParameterTypeLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return type.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// This must stay in step with the GUID overload; a new enum value needs a branch in both.
        /// </summary>
        public static string GetDescription(this MessageParameterTypeEnum type, IMessageParameterTypeLocaliser localisationRepository)
        {
            if (type == MessageParameterTypeEnum.StringType)
            {
                return localisationRepository.Mobile_Enumeration_MessageParameterType_StringType;
            }
            else if (type == MessageParameterTypeEnum.DateTimeType)
            {
                return localisationRepository.Mobile_Enumeration_MessageParameterType_DateTimeType;
            }
            else if (type == MessageParameterTypeEnum.CurrencyType)
            {
                return localisationRepository.Mobile_Enumeration_MessageParameterType_CurrencyType;
            }
            else
            {
                // Out-of-range enum values, such as ones cast from raw numbers, end up here.
                return "";
            }
        }

        /// <summary>
        /// Converts a <see cref="MessageParameterTypeEnum"/> object to the equivalent <see cref="MessageParameterTypeGuid"/> object.
        /// If no valid conversion can be made, the StringType <see cref="MessageParameterTypeGuid"/> object can be used as a default value.
        /// </summary>
        /// <param name="type">The <see cref="MessageParameterTypeEnum"/> object to convert.</param>
        /// <returns>A <see cref="MessageParameterTypeGuid"/> object.</returns>
        public static MessageParameterTypeGuid ToGuid(this MessageParameterTypeEnum type)
        {
            // An unmatched enum value falls back to StringType, the type's default.
            if (type == MessageParameterTypeEnum.StringType)
            {
                return MessageParameterTypeGuid.StringType;
            }
            else if (type == MessageParameterTypeEnum.DateTimeType)
            {
                return MessageParameterTypeGuid.DateTimeType;
            }
            else if (type == MessageParameterTypeEnum.CurrencyType)
            {
                return MessageParameterTypeGuid.CurrencyType;
            }
            else
            {
                return MessageParameterTypeGuid.StringType;
            }
        }

        /// <summary>
        /// Converts a <see cref="MessageParameterTypeEnum"/>? object to the equivalent <see cref="MessageParameterTypeGuid"/>? object.
        /// If no valid conversion can be made, the StringType <see cref="MessageParameterTypeGuid"/> object can be used as a default value.
        /// </summary>
        /// <param name="type">The <see cref="MessageParameterTypeEnum"/>? object to convert.</param>
        /// <returns>A <see cref="MessageParameterTypeGuid"/>? object.</returns>
        public static MessageParameterTypeGuid? ToGuid(this MessageParameterTypeEnum? type)
        {
            // Null stays null and does not become StringType.
            if (!type.HasValue)
            {
                return null;
            }

            return type.Value.ToGuid();
        }
    }
}
