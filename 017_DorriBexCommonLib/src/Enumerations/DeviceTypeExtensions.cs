/*
 * Maps device types to localised names from an IDeviceTypeLocaliser, whether they are held as the
 * DeviceTypeGuid struct or as DeviceTypeEnum, and converts the enum into the struct. Nullable
 * overloads handle a missing value themselves, giving an empty string or null, then delegate to
 * the non-nullable version. DeviceTypeGuid calls back into this class: its static ToGuid(long) and
 * ToGuid(int) cast the number to the enum and use ToGuid here, and its GetDescription(long/int) do
 * the same with GetDescription.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public static class DeviceTypeExtensions
    {
        public static string GetDescription(this DeviceTypeGuid? guid, IDeviceTypeLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return GetDescription(guid.Value,localisationRepository);
        }


        public static string GetDescription
        (
            this DeviceTypeGuid      guid,
            IDeviceTypeLocaliser localisationRepository
        )
        {
            // The struct's == compares only the wrapped Guid, so a DeviceTypeGuid built from any
            // unlisted Guid matches none of these three and gets an empty string.
            if (guid == DeviceTypeGuid.Unknown) return localisationRepository.Common_Enumeration_DeviceType_Unknown;
            if (guid == DeviceTypeGuid.Android) return localisationRepository.Common_Enumeration_DeviceType_Android;
            if (guid == DeviceTypeGuid.iOS    ) return localisationRepository.Common_Enumeration_DeviceType_iOS;

            return "";
        }

        public static string GetDescription(this DeviceTypeEnum? type, IDeviceTypeLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return GetDescription(type.Value,localisationRepository);
        }


        public static string GetDescription
        (
            this DeviceTypeEnum      type,
            IDeviceTypeLocaliser localisationRepository
        )
        {
            if (type == DeviceTypeEnum.Unknown) return localisationRepository.Common_Enumeration_DeviceType_Unknown;
            if (type == DeviceTypeEnum.Android) return localisationRepository.Common_Enumeration_DeviceType_Android;
            if (type == DeviceTypeEnum.iOS    ) return localisationRepository.Common_Enumeration_DeviceType_iOS;

            return "";
        }


        public static DeviceTypeGuid ToGuid(this DeviceTypeEnum type)
        {
            if (type == DeviceTypeEnum.Unknown) return DeviceTypeGuid.Unknown;
            if (type == DeviceTypeEnum.Android) return DeviceTypeGuid.Android;
            if (type == DeviceTypeEnum.iOS    ) return DeviceTypeGuid.iOS;

            // An enum value with no named member, such as a number cast in
            // DeviceTypeGuid.ToGuid(long), ends up as Unknown.
            return DeviceTypeGuid.Unknown;
        }


        public static DeviceTypeGuid? ToGuid(this DeviceTypeEnum? type)
        {
            if (!type.HasValue)
            {
                return null;
            }

            return  ToGuid(type.Value);
        }
    }

}
