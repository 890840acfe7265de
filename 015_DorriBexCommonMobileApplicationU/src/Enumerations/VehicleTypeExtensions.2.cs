/*
 * Turns vehicle types into localised text from an IVehicleTypeLocaliser, whether given as
 * VehicleTypeGuid or VehicleTypeEnum, plain or nullable, and converts the enum form to the guid
 * form. The nullable overloads handle only the missing case and then delegate to the plain ones.
 * The plain ones test five known members in turn: Unknown, Car, Bike, Truck and Other. Any other
 * value yields an empty string from GetDescription and VehicleTypeGuid.Unknown from ToGuid.
 */
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public static class VehicleTypeExtensions
    {
        /// <summary>
        /// A null guid gives an empty string rather than the Unknown text, and the localiser is not
        /// read in that case.
        /// </summary>
        public static string GetDescription(this VehicleTypeGuid? guid, IVehicleTypeLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return guid.Value.GetDescription(localisationRepository);
        }
        
        /// <summary>
        /// Each check uses VehicleTypeGuid equality. The localiser is read only for the matching
        /// property, so a value matching none of the five reaches the empty-string return without
        /// touching it.
        /// </summary>
        public static string GetDescription(this VehicleTypeGuid guid, IVehicleTypeLocaliser localisationRepository)
        {
            if (guid == VehicleTypeGuid.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Unknown;
            }

            if (guid == VehicleTypeGuid.Car)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Car;
            }

            if (guid == VehicleTypeGuid.Bike)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Bike;
            }

            if (guid == VehicleTypeGuid.Truck)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Truck;
            }
            
            if (guid == VehicleTypeGuid.Other)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Other;
            }

            return "";
        }
        
        /// <summary>
        /// Mirrors the nullable guid overload: null yields an empty string, and otherwise the enum
        /// overload below decides.
        /// </summary>
        public static string GetDescription(this VehicleTypeEnum? type, IVehicleTypeLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return type.Value.GetDescription(localisationRepository);
        }
        
        public static string GetDescription(this VehicleTypeEnum type, IVehicleTypeLocaliser localisationRepository)
        {
            if (type == VehicleTypeEnum.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Unknown;
            }

            if (type == VehicleTypeEnum.Car)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Car;
            }

            if (type == VehicleTypeEnum.Bike)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Bike;
            }

            if (type == VehicleTypeEnum.Truck)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Truck;
            }
            
            if (type == VehicleTypeEnum.Other)
            {
                return localisationRepository.Mobile_Enumeration_VehicleType_Other;
            }

            return "";
        }

        /// <summary>
        /// Pairs each of the five enum members with the same-named guid. The fallback means a cast
        /// number matching no member becomes Unknown instead of failing.
        /// </summary>
        public static VehicleTypeGuid ToGuid(this VehicleTypeEnum type)
        {
            if (type == VehicleTypeEnum.Unknown)
            {
                return VehicleTypeGuid.Unknown;
            }

            if (type == VehicleTypeEnum.Car)
            {
                return VehicleTypeGuid.Car;
            }

            if (type == VehicleTypeEnum.Bike)
            {
                return VehicleTypeGuid.Bike;
            }

            if (type == VehicleTypeEnum.Truck)
            {
                return VehicleTypeGuid.Truck;
            }
            
            if (type == VehicleTypeEnum.Other)
            {
                return VehicleTypeGuid.Other;
            }

            return VehicleTypeGuid.Unknown;
        }

        /// <summary>
        /// Null passes through as null, so callers can tell a missing type from Unknown.
        /// </summary>
        public static VehicleTypeGuid? ToGuid(this VehicleTypeEnum? type)
        {
            if (!type.HasValue)
            {
                return null;
            }

            return type.Value.ToGuid();
        }
    }
}
