/*
 * Provides localised labels for vehicle types held either as the GUID-backed struct or as the
 * enum, and converts the enum form to the struct. The nullable overloads deal with null first and
 * then reuse the non-nullable methods. Labels come from five localiser properties, one for each
 * named type, and the enum and struct overloads read the same ones.
 */
using DorriBex.Common.Mobile.Application.UserLib;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations;

public static class VehicleTypeExtensions
{
    public static string GetDescription(this VehicleTypeGuid? guid, IVehicleTypeLocaliser localisationRepository)
    {
        if (guid == null) return "";
        return GetDescription((VehicleTypeGuid) guid, localisationRepository);
    }

    /// <summary>
    /// Unknown is checked like any other member and gets its own label. A GUID outside the five
    /// named values returns an empty string instead.
    /// </summary>
    public static string GetDescription(this VehicleTypeGuid guid, IVehicleTypeLocaliser localisationRepository)
    {
        if (guid == VehicleTypeGuid.Unknown) return localisationRepository.Mobile_Enumeration_VehicleType_Unknown;
        if (guid == VehicleTypeGuid.Car) return localisationRepository.Mobile_Enumeration_VehicleType_Car;
        if (guid == VehicleTypeGuid.Bike) return localisationRepository.Mobile_Enumeration_VehicleType_Bike;
        if (guid == VehicleTypeGuid.Truck) return localisationRepository.Mobile_Enumeration_VehicleType_Truck;
        if (guid == VehicleTypeGuid.Other) return localisationRepository.Mobile_Enumeration_VehicleType_Other;
        return "";
    }

    public static string GetDescription(this VehicleTypeEnum? type, IVehicleTypeLocaliser localisationRepository)
    {
        if (type == null) return "";
        return GetDescription((VehicleTypeEnum) type, localisationRepository);
    }

    /// <summary>
    /// An enum value outside the five members returns an empty string, not the Unknown label.
    /// </summary>
    public static string GetDescription(this VehicleTypeEnum type, IVehicleTypeLocaliser localisationRepository)
    {
        if (type == VehicleTypeEnum.Unknown) return localisationRepository.Mobile_Enumeration_VehicleType_Unknown;
        if (type == VehicleTypeEnum.Car) return localisationRepository.Mobile_Enumeration_VehicleType_Car;
        if (type == VehicleTypeEnum.Bike) return localisationRepository.Mobile_Enumeration_VehicleType_Bike;
        if (type == VehicleTypeEnum.Truck) return localisationRepository.Mobile_Enumeration_VehicleType_Truck;
        if (type == VehicleTypeEnum.Other) return localisationRepository.Mobile_Enumeration_VehicleType_Other;
        return "";
    }

    /// <summary>
    /// Members map to the struct value of the same name; any other value becomes Unknown.
    /// </summary>
    public static VehicleTypeGuid ToGuid(this VehicleTypeEnum type)
    {
        if (type == VehicleTypeEnum.Unknown)
            return VehicleTypeGuid.Unknown;
        if (type == VehicleTypeEnum.Car)
            return VehicleTypeGuid.Car;
        if (type == VehicleTypeEnum.Bike)
            return VehicleTypeGuid.Bike;
        if (type == VehicleTypeEnum.Truck)
            return VehicleTypeGuid.Truck;
        if (type == VehicleTypeEnum.Other)
            return VehicleTypeGuid.Other;
        return VehicleTypeGuid.Unknown; // default
    }

    public static VehicleTypeGuid? ToGuid(this VehicleTypeEnum? type)
    {
        // Null is kept as null instead of being mapped to Unknown.
        if (type == null) return null;
        return ((VehicleTypeEnum) type).ToGuid();
    }
}
