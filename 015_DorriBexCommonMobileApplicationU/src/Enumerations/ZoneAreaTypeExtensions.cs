/*
 * Provides localised descriptions for zone area types, taken from an IZoneAreaTypeLocaliser, for
 * both ZoneAreaTypeGuid and ZoneAreaTypeEnum values, plus conversion from the enum to the guid
 * type. Nullable overloads return an empty string or null when no value is present and otherwise
 * defer to the plain overloads. The plain overloads compare against the four members Unknown,
 * PolyLine, Polygon and Marker.
 */
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public static class ZoneAreaTypeExtensions
    {
        public static string GetDescription(this ZoneAreaTypeGuid? guid, IZoneAreaTypeLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return guid.Value.GetDescription(localisationRepository);
        }
        
        /// <summary>
        /// Compares with ZoneAreaTypeGuid's == operator, which matches raw guids. A valid guid that
        /// is none of the four therefore gets an empty string here. Passing guid.ToEnum() to the
        /// enum overload instead gives the Unknown text, because Map sends unlisted guids to
        /// Unknown.
        /// </summary>
        public static string GetDescription(this ZoneAreaTypeGuid guid, IZoneAreaTypeLocaliser localisationRepository)
        {
            if (guid == ZoneAreaTypeGuid.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_Unknown;
            }

            if (guid == ZoneAreaTypeGuid.PolyLine)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_PolyLine;
            }

            if (guid == ZoneAreaTypeGuid.Polygon)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_Polygon;
            }

            if (guid == ZoneAreaTypeGuid.Marker)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_Marker;
            }

            return "";
        }

        public static string GetDescription(this ZoneAreaTypeEnum? type,
            IZoneAreaTypeLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return type.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// ZoneAreaTypeGuid.GetDescription(long) and GetDescription(int) route here after a cast,
        /// so a number matching no member returns an empty string.
        /// </summary>
        public static string GetDescription(this ZoneAreaTypeEnum type, IZoneAreaTypeLocaliser localisationRepository)
        {
            if (type == ZoneAreaTypeEnum.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_Unknown;
            }

            if (type == ZoneAreaTypeEnum.PolyLine)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_PolyLine;
            }

            if (type == ZoneAreaTypeEnum.Polygon)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_Polygon;
            }

            if (type == ZoneAreaTypeEnum.Marker)
            {
                return localisationRepository.Mobile_Enumeration_ZoneAreaType_Marker;
            }

            return "";
        }
        
        /// <summary>
        /// ZoneAreaTypeGuid.ToGuid(long) and ToGuid(int) call this after a cast, so a number
        /// matching no member becomes ZoneAreaTypeGuid.Unknown.
        /// </summary>
        public static ZoneAreaTypeGuid ToGuid(this ZoneAreaTypeEnum type)
        {
            if (type == ZoneAreaTypeEnum.Unknown)
            {
                return ZoneAreaTypeGuid.Unknown;
            }

            if (type == ZoneAreaTypeEnum.PolyLine)
            {
                return ZoneAreaTypeGuid.PolyLine;
            }

            if (type == ZoneAreaTypeEnum.Polygon)
            {
                return ZoneAreaTypeGuid.Polygon;
            }

            if (type == ZoneAreaTypeEnum.Marker)
            {
                return ZoneAreaTypeGuid.Marker;
            }

            return ZoneAreaTypeGuid.Unknown;
        }

        /// <summary>
        /// Keeps null as null instead of turning it into Unknown.
        /// </summary>
        public static ZoneAreaTypeGuid? ToGuid(this ZoneAreaTypeEnum? type)
        {
            if (!type.HasValue)
            {
                return null;
            }

            return type.Value.ToGuid();
        }
    }
}
