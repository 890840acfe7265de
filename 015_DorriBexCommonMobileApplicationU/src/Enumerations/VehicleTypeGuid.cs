/*
 * A GUID-backed value type represents a vehicle type. It converts to and from VehicleTypeEnum,
 * parses GUID text, numbers or names, and produces localised label tables. The private GUID fields
 * feed both Map methods. The public named values are created from enum members through Map, so
 * these two sets must agree, and unmatched input in either direction falls back to Unknown.
 * Equality, hashing and ToString use the stored GUID exactly, even when it is not one of the named
 * values. The two attributes plug the type into the shared GUID-typed converters for TypeConverter
 * and Newtonsoft.Json use.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations;

[TypeConverter(typeof(GuidTypedTypeConverter<VehicleTypeGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<VehicleTypeGuid>))]
public struct VehicleTypeGuid : IGuidTyped
{
    /// <summary>
    /// The decoded GUID is stored without being checked against the named values.
    /// </summary>
    public static VehicleTypeGuid FromShortId(string shortId)
    {
        return new VehicleTypeGuid(shortId.FromShortId());
    }

    /// <summary>
    /// Relies on Parse through the string constructor, so "car", "1" or Car's GUID text all yield
    /// Car, and unmatched text yields Unknown.
    /// </summary>
    public static implicit operator VehicleTypeGuid(string guidString)
    {
        return new VehicleTypeGuid(guidString);
    }

    /// <summary>
    /// A null struct gives null. Any other value goes through Map, where unrecognised GUIDs become
    /// Unknown.
    /// </summary>
    public static implicit operator VehicleTypeEnum?(VehicleTypeGuid? vehicleTypeGuid)
    {
        if (vehicleTypeGuid == null) return null;
        return Map(((VehicleTypeGuid) vehicleTypeGuid)._guid);
    }

    public static implicit operator VehicleTypeEnum(VehicleTypeGuid vehicleTypeGuid)
    {
        return Map(vehicleTypeGuid._guid);
    }

    public static bool operator ==(VehicleTypeGuid value1, VehicleTypeGuid value2)
    {
        return value1._guid == value2._guid;
    }

    public static bool operator !=(VehicleTypeGuid value1, VehicleTypeGuid value2)
    {
        return value1._guid != value2._guid;
    }

    public bool Equals(VehicleTypeGuid other)
    {
        return _guid.Equals(other._guid);
    }

    /// <summary>
    /// A boxed Guid compares equal when it matches the wrapped value. Other types, such as
    /// VehicleTypeEnum, are never equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        if (obj is Guid)
        {
            var guid = (Guid) obj;
            return guid == _guid;
        }

        if (obj.GetType() != GetType()) return false;
        return Equals((VehicleTypeGuid) obj);
    }

    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Writes to this instance's field and accepts any well-formed GUID; a failed parse leaves the
    /// value unchanged. Since this is a struct, a copy being bound does not affect the original.
    /// </summary>
    public bool Bind(string value)
    {
        if (Guid.TryParse(value, out var guid))
        {
            _guid = guid;
            return true;
        }

        return false;
    }

    public override string ToString()
    {
        return _guid.ToString();
    }

    public string ToString(string format)
    {
        return _guid.ToString(format);
    }

    public Guid ToGuid()
    {
        return _guid;
    }

    /// <summary>
    /// Built on ToEnum, so an unrecognised GUID reports Unknown's numeric value.
    /// </summary>
    public long? ToLong()
    {
        return (long) ToEnum();
    }

    public int ToInt()
    {
        return (int) (long) ToEnum();
    }

    public VehicleTypeEnum ToEnum()
    {
        return Map(_guid);
    }
    
    private Guid _guid;
    /// <summary>
    /// Holds the four named values other than Unknown, filled once in the static constructor and
    /// exposed only through Guids.
    /// </summary>
    private static List<VehicleTypeGuid> _guids = new List<VehicleTypeGuid>();

    /// <summary>
    /// Declaration order matters here: these fields must initialise before the named values below,
    /// whose constructors read them through Map.
    /// </summary>
    static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000"); 
    static readonly Guid _guid_Car = new Guid("52E9BB0B-2EC3-4220-A55E-40AABA628295"); 
    static readonly Guid _guid_Bike = new Guid("5ED5A0B7-9344-48A2-9135-58A9B72D8332"); 
    static readonly Guid _guid_Truck = new Guid("50391577-860C-46EF-BBD9-BF7AD01E13C7"); 
    static readonly Guid _guid_Other = new Guid("9664F14F-1442-4B2F-9031-507F72467E25"); 

    /// <summary>
    /// Each of these holds the private GUID that Map returns for its enum member.
    /// </summary>
    public static readonly VehicleTypeGuid Unknown = new VehicleTypeGuid(VehicleTypeEnum.Unknown);
    public static readonly VehicleTypeGuid Car = new VehicleTypeGuid(VehicleTypeEnum.Car);
    public static readonly VehicleTypeGuid Bike = new VehicleTypeGuid(VehicleTypeEnum.Bike);
    public static readonly VehicleTypeGuid Truck = new VehicleTypeGuid(VehicleTypeEnum.Truck);
    public static readonly VehicleTypeGuid Other = new VehicleTypeGuid(VehicleTypeEnum.Other);

    static VehicleTypeGuid()
    {
        _guids.Add(Car);
        _guids.Add(Bike);
        _guids.Add(Truck);
        _guids.Add(Other);
    }

    /// <summary>
    /// Each call hands out a new four-item copy, Unknown excluded, so the static list cannot be
    /// changed from outside.
    /// </summary>
    public static List<VehicleTypeGuid> Guids
    {
        get { return new List<VehicleTypeGuid>(_guids); }
    }

    public VehicleTypeGuid(Guid guid)
    {
        _guid = guid;
    }

    public VehicleTypeGuid(VehicleTypeEnum enumValue)
    {
        _guid = Map(enumValue);
    }

    /// <summary>
    /// Goes through Parse, so GUID text that names no vehicle type is stored as Unknown's GUID. The
    /// Guid constructor, TryParse and ParseExact keep it as given.
    /// </summary>
    public VehicleTypeGuid(string stringValue)
    {
        _guid = Parse(stringValue).ToGuid();
    }

    public static VehicleTypeGuid ParseExact(string input, string format)
    {
        return new VehicleTypeGuid(Guid.ParseExact(input, format));
    }

    /// <summary>
    /// Any well-formed GUID counts as success. If parsing fails, result is Unknown and the method
    /// returns false.
    /// </summary>
    public static bool TryParse(string input, out VehicleTypeGuid result)
    {
        if (Guid.TryParse(input, out var guid))
        {
            result = new VehicleTypeGuid(guid);
            return true;
        }

        result = Unknown;
        return false;
    }

    /// <summary>
    /// Same as TryParse, except the text must match the given format exactly; a mismatch yields
    /// Unknown and false.
    /// </summary>
    public static bool TryParseExact(string input, string format, out VehicleTypeGuid result)
    {
        if (Guid.TryParseExact(input, format, out var guid))
        {
            result = new VehicleTypeGuid(guid);
            return true;
        }

        result = Unknown;
        return false;
    }
    /// <summary>
    /// The cast accepts any number. A number that is not one of the five members ends as Unknown
    /// through the extension ToGuid.
    /// </summary>
    public static VehicleTypeGuid ToGuid(long value)
    {
        return ((VehicleTypeEnum) value).ToGuid();
    }

    public static VehicleTypeGuid ToGuid(int value)
    {
        return ((VehicleTypeEnum) (long) value).ToGuid();
    }

    public string ToShortId()
    {
        return _guid.ToShortId();
    }

    public static VehicleTypeGuid? ToGuid(long? value)
    {
        if (value == null) return null;
        return ((VehicleTypeEnum) value.Value).ToGuid();
    }

    public static VehicleTypeGuid? ToGuid(int? value)
    {
        if (value == null) return null;
        return ((VehicleTypeEnum) (long) value.Value).ToGuid();
    }

    public static VehicleTypeEnum ToEnum(long value)
    {
        return (VehicleTypeEnum) value;
    }

    public static VehicleTypeEnum ToEnum(int value)
    {
        return (VehicleTypeEnum) (long) value;
    }

    public static VehicleTypeEnum? ToEnum(long? value)
    {
        if (value == null) return null;
        return (VehicleTypeEnum) value.Value;
    }

    public static VehicleTypeEnum? ToEnum(int? value)
    {
        if (value == null) return null;
        return (VehicleTypeEnum) (long) value.Value;
    }

    /// <summary>
    /// Checks GUID text first, then whole numbers, then case-insensitive names, returning at the
    /// first form that parses. Example: "2" fails as a GUID, parses as long 2 and gives Bike;
    /// "truck" matches Truck by name; "9" parses as a number but matches no entry, so it gives
    /// Unknown. Null and an unrecognised GUID also end as Unknown.
    /// </summary>
    public static VehicleTypeGuid Parse(string value)
    {
        if (Guid.TryParse(value, out var guidValue))
        {
            if (guidValue == Unknown.ToGuid()) return Unknown;
            if (guidValue == Car.ToGuid()) return Car;
            if (guidValue == Bike.ToGuid()) return Bike;
            if (guidValue == Truck.ToGuid()) return Truck;
            if (guidValue == Other.ToGuid()) return Other;
            return Unknown; // default
        }

        if (long.TryParse(value, out var longValue))
        {
            if (longValue == 0) return Unknown;
            if (longValue == 1) return Car;
            if (longValue == 2) return Bike;
            if (longValue == 3) return Truck;
            if (longValue == 4) return Other;
            return Unknown; // default
        }

        if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0) return Unknown;
        if (string.Compare(value, "Car", StringComparison.OrdinalIgnoreCase) == 0) return Car;
        if (string.Compare(value, "Bike", StringComparison.OrdinalIgnoreCase) == 0) return Bike;
        if (string.Compare(value, "Truck", StringComparison.OrdinalIgnoreCase) == 0) return Truck;
        if (string.Compare(value, "Other", StringComparison.OrdinalIgnoreCase) == 0) return Other;
        return Unknown; // default
    }

    /// <summary>
    /// A GUID that matches none of the five fields maps to Unknown.
    /// </summary>
    static VehicleTypeEnum Map(Guid guidValue)
    {
        if (guidValue == _guid_Unknown) return VehicleTypeEnum.Unknown;
            
        if (guidValue == _guid_Car) return VehicleTypeEnum.Car;
            
        if (guidValue == _guid_Bike) return VehicleTypeEnum.Bike;
            
        if (guidValue == _guid_Truck) return VehicleTypeEnum.Truck;
            
        if (guidValue == _guid_Other) return VehicleTypeEnum.Other;
            
        return VehicleTypeEnum.Unknown; // default
    }

    /// <summary>
    /// Enum values other than the five members map to Unknown's GUID.
    /// </summary>
    static Guid Map(VehicleTypeEnum vehicleTypeEnum)
    {
        if (vehicleTypeEnum == VehicleTypeEnum.Unknown) return _guid_Unknown;

        if (vehicleTypeEnum == VehicleTypeEnum.Car) return _guid_Car;

        if (vehicleTypeEnum == VehicleTypeEnum.Bike) return _guid_Bike;

        if (vehicleTypeEnum == VehicleTypeEnum.Truck) return _guid_Truck;

        if (vehicleTypeEnum == VehicleTypeEnum.Other) return _guid_Other;

        return _guid_Unknown; // default
    }

    /// <summary>
    /// The same four members as Guids, in the same order, leaving out Unknown.
    /// </summary>
    public static List<VehicleTypeEnum> ToList()
    {
        return new List<VehicleTypeEnum>
        {
            VehicleTypeEnum.Car,
            VehicleTypeEnum.Bike,
            VehicleTypeEnum.Truck,
            VehicleTypeEnum.Other
        };
    }

    /// <summary>
    /// Each call reads the localiser again, and Unknown gets no entry.
    /// </summary>
    public static Dictionary<VehicleTypeGuid, string> ToDictionary(IVehicleTypeLocaliser localisationRepository)
    {
        return new Dictionary<VehicleTypeGuid, string>
        {
            [Car] = localisationRepository.Mobile_Enumeration_VehicleType_Car,
            [Bike] = localisationRepository.Mobile_Enumeration_VehicleType_Bike,
            [Truck] = localisationRepository.Mobile_Enumeration_VehicleType_Truck,
            [Other] = localisationRepository.Mobile_Enumeration_VehicleType_Other
        };
    }

    /// <summary>
    /// Keys use Guid's default lowercase hyphenated "D" text, so callers must look values up in
    /// that format.
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary(IVehicleTypeLocaliser localisationRepository)
    {
        return new Dictionary<string, string>
        {
            [Car.ToString()] = localisationRepository.Mobile_Enumeration_VehicleType_Car,
            [Bike.ToString()] = localisationRepository.Mobile_Enumeration_VehicleType_Bike,
            [Truck.ToString()] = localisationRepository.Mobile_Enumeration_VehicleType_Truck,
            [Other.ToString()] = localisationRepository.Mobile_Enumeration_VehicleType_Other
        };
    }

    /// <summary>
    /// An undefined number is cast to the enum and gets an empty string from the enum's
    /// GetDescription.
    /// </summary>
    public static string GetDescription(long value, IVehicleTypeLocaliser localisationRepository)
    {
        return ((VehicleTypeEnum) value).GetDescription(localisationRepository);
    }

    public static string GetDescription(int value, IVehicleTypeLocaliser localisationRepository)
    {
        return ((VehicleTypeEnum) (long) value).GetDescription(localisationRepository);
    }
}
