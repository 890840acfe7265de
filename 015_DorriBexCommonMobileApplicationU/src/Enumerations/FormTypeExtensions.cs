using DorriBex.CommonLib.Interfaces;

// ReSharper disable once CheckNamespace
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    /// <summary>
    /// Extensions methods for the immutable <see cref="FormTypeGuid"/> and <see cref="FormTypeEnum"/> object.
    /// </summary>
    public static class FormTypeExtensions
    {
        /// <summary>
        /// Null yields an empty string and is kept apart from the Unknown option's localised text.
        /// </summary>
        public static string GetDescription(this FormTypeGuid? guid, IFormTypeLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return guid.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// Every option, including Unknown, has its own localised text; a GUID matching none of
        /// them gives an empty string.
        /// </summary>
        public static string GetDescription(this FormTypeGuid guid, IFormTypeLocaliser localisationRepository)
        {
            if (guid == FormTypeGuid.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_FormType_Unknown;
            }
            else if (guid == FormTypeGuid.Booking)
            {
                return localisationRepository.Mobile_Enumeration_FormType_Booking;
            }
            else if (guid == FormTypeGuid.Permit)
            {
                return localisationRepository.Mobile_Enumeration_FormType_Permit;
            }
            else
            {
                return "";
            }
        }

        public static string GetDescription(this FormTypeEnum? type, IFormTypeLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return type.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// This must stay in step with the GUID overload above; a new enum value needs a branch in
        /// both.
        /// </summary>
        public static string GetDescription(this FormTypeEnum type, IFormTypeLocaliser localisationRepository)
        {
            if (type == FormTypeEnum.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_FormType_Unknown;
            }
            else if (type == FormTypeEnum.Booking)
            {
                return localisationRepository.Mobile_Enumeration_FormType_Booking;
            }
            else if (type == FormTypeEnum.Permit)
            {
                return localisationRepository.Mobile_Enumeration_FormType_Permit;
            }
            else
            {
                // An enum value cast from an out-of-range number ends up here.
                return "";
            }
        }

        /// <summary>
        /// Converts a <see cref="FormTypeEnum"/> object to the equivalent <see cref="FormTypeGuid"/> object.
        /// If no valid conversion can be made, the Unknown <see cref="FormTypeGuid"/> object can be used as a default value.
        /// </summary>
        /// <param name="type">The <see cref="FormTypeEnum"/> object to convert.</param>
        /// <returns>A <see cref="FormTypeGuid"/> object.</returns>
        public static FormTypeGuid ToGuid(this FormTypeEnum type)
        {
            // An unmatched enum value falls back to Unknown, so any number can be converted
            // without throwing.
            if (type == FormTypeEnum.Unknown)
            {
                return FormTypeGuid.Unknown;
            }
            else if (type == FormTypeEnum.Booking)
            {
                return FormTypeGuid.Booking;
            }
            else if (type == FormTypeEnum.Permit)
            {
                return FormTypeGuid.Permit;
            }
            else
            {
                return FormTypeGuid.Unknown;
            }
        }

        /// <summary>
        /// Converts a <see cref="FormTypeEnum"/>? object to the equivalent <see cref="FormTypeGuid"/>? object.
        /// If no valid conversion can be made, the Unknown <see cref="FormTypeGuid"/> object can be used as a default value.
        /// </summary>
        /// <param name="type">The <see cref="FormTypeEnum"/>? object to convert.</param>
        /// <returns>A <see cref="FormTypeGuid"/>? object.</returns>
        public static FormTypeGuid? ToGuid(this FormTypeEnum? type)
        {
            // Null is kept as null and does not become Unknown.
            if (!type.HasValue)
            {
                return null;
            }

            return type.Value.ToGuid();
        }
    }
}
