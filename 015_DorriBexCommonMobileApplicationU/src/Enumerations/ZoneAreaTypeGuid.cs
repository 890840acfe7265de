/*
 * Wraps a Guid as a typed zone area type identifier and maps it to and from ZoneAreaTypeEnum, with
 * four fixed guids for Unknown, PolyLine, Polygon and Marker. Static guid fields feed the four
 * static instances, which the static constructor collects into a registry. Values can be built
 * from guids, enum members, strings, numbers or short ids. Strings go through Parse, which keeps
 * only the four known guids, while the Guid constructor, Bind and TryParse keep any guid. The type
 * is registered with GuidTypedTypeConverter and GuidTypedJsonConverter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;
using System;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    [TypeConverter(typeof(GuidTypedTypeConverter<ZoneAreaTypeGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<ZoneAreaTypeGuid>))]
    public struct ZoneAreaTypeGuid : IGuidTyped
    {
        /// <summary>
        /// The only instance state. An unset struct holds an all-zero guid, the same as
        /// _guid_Unknown, so it compares equal to Unknown.
        /// </summary>
        private Guid _guid;
        /// <summary>
        /// Filled once by the static constructor and exposed only through Guids, which hands out a
        /// copy.
        /// </summary>
        private static readonly List<ZoneAreaTypeGuid> _guids = new List<ZoneAreaTypeGuid>();
        
        #region Guids
        /// <summary>
        /// These guid fields must stay declared above the static instances below. Static
        /// initialisers run in text order, and the instances call Map, which would otherwise read
        /// these fields before they are set and give every instance the Unknown guid.
        /// </summary>
        private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");

        private static readonly Guid _guid_PolyLine = new Guid("4B244CCE-34EE-40E9-A683-FD288B7E9E20");
        private static readonly Guid _guid_Polygon = new Guid("30CFC493-3541-42A4-9E2F-4D436F1FF38B");
        private static readonly Guid _guid_Marker = new Guid("D53DC420-8CAE-4DAE-AEF7-93CD699A70E3");

        #endregion

        #region Static Properties

        public static readonly ZoneAreaTypeGuid Unknown = new ZoneAreaTypeGuid(ZoneAreaTypeEnum.Unknown);

        public static readonly ZoneAreaTypeGuid PolyLine = new ZoneAreaTypeGuid(ZoneAreaTypeEnum.PolyLine);
        public static readonly ZoneAreaTypeGuid Polygon = new ZoneAreaTypeGuid(ZoneAreaTypeEnum.Polygon);
        public static readonly ZoneAreaTypeGuid Marker = new ZoneAreaTypeGuid(ZoneAreaTypeEnum.Marker);

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Returns a new list on each call, so callers cannot change the shared registry; the order
        /// is Unknown, PolyLine, Polygon, Marker.
        /// </summary>
        public static List<ZoneAreaTypeGuid> Guids => new List<ZoneAreaTypeGuid>(_guids);

        #endregion

        #region ctor's

        /// <summary>
        /// Runs after all static field initialisers, so the four instances already hold their
        /// mapped guids when they are added.
        /// </summary>
        static ZoneAreaTypeGuid()
        {
            _guids.Add(Unknown);

            _guids.Add(PolyLine);
            _guids.Add(Polygon);
            _guids.Add(Marker);
        }

        /// <summary>
        /// Keeps any guid exactly as given, even one matching none of the four; such a value still
        /// converts to the Unknown enum.
        /// </summary>
        public ZoneAreaTypeGuid(Guid guid)
        {
            _guid = guid;
        }

        public ZoneAreaTypeGuid(ZoneAreaTypeEnum enumValue)
        {
            _guid = Map(enumValue);
        }
        
        /// <summary>
        /// Goes through Parse, so only the four known guids survive. For example, "Marker" or "3"
        /// give Marker's guid, while any other valid guid, unreadable text or null gives Unknown's
        /// guid.
        /// </summary>
        public ZoneAreaTypeGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        #endregion

        #region Statics

        /// <summary>
        /// Builds a value from the result of the FromShortId string extension; ToShortId goes the
        /// other way, using the Guid extension of that name on the wrapped guid.
        /// </summary>
        public static ZoneAreaTypeGuid FromShortId(string shortId)
        {
            return new ZoneAreaTypeGuid(shortId.FromShortId());
        }

        #endregion
        
        #region Equality Operators

        /// <summary>
        /// Lets a string be assigned directly. It uses the string constructor and thus Parse, so
        /// unlisted or invalid text becomes Unknown.
        /// </summary>
        public static implicit operator ZoneAreaTypeGuid(string guidString)
        {
            return new ZoneAreaTypeGuid(guidString);
        }
        
        /// <summary>
        /// A null wrapper stays null; otherwise the guid is mapped, and unlisted guids give
        /// ZoneAreaTypeEnum.Unknown.
        /// </summary>
        public static implicit operator ZoneAreaTypeEnum?(ZoneAreaTypeGuid? zoneAreaTypeGuid)
        {
            if (!zoneAreaTypeGuid.HasValue)
            {
                return null;
            }

            return Map(zoneAreaTypeGuid.Value._guid);
        }
        
        public static implicit operator ZoneAreaTypeEnum(ZoneAreaTypeGuid zoneAreaTypeGuid)
        {
            return Map(zoneAreaTypeGuid._guid);
        }

        /// <summary>
        /// Compares raw guids, not mapped enums, so two different unlisted guids are unequal even
        /// though both map to Unknown.
        /// </summary>
        public static bool operator ==(ZoneAreaTypeGuid value1, ZoneAreaTypeGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(ZoneAreaTypeGuid value1, ZoneAreaTypeGuid value2)
        {
            return value1._guid != value2._guid;
        }

        #endregion

        public bool Equals(ZoneAreaTypeGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Also accepts a boxed Guid and compares it with the wrapped value. A boxed
        /// ZoneAreaTypeGuid is compared by guid, and null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (obj is Guid)
            {
                var guidValue = (Guid) obj;

                return guidValue == _guid;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ZoneAreaTypeGuid) obj);
        }

        /// <summary>
        /// Hashes the raw guid, matching both Equals paths, so values work as dictionary keys as in
        /// ToDictionary.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        #region IGuidTyped Members

        /// <summary>
        /// Overwrites this instance only when the text is a valid guid, keeping that guid as-is
        /// even if unlisted. On failure the old value stays and false is returned. Because this is
        /// a struct, a call on a copy changes only that copy.
        /// </summary>
        public bool Bind(string value)
        {
            if (Guid.TryParse(value, out var encodedGuid))
            {
                _guid = encodedGuid;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses Guid's default format, lowercase with hyphens; the ToStringDictionary keys use this
        /// same form.
        /// </summary>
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
        /// Returns the mapped enum's number and is never null here; an unlisted guid yields
        /// Unknown's number.
        /// </summary>
        public long? ToLong()
        {
            return (long) ToEnum();
        }
        
        public int ToInt()
        {
            return (int) (long) ToEnum();
        }

        #endregion

        /// <summary>
        /// Throws as Guid.ParseExact does on bad input, and unlike Parse it keeps any guid.
        /// </summary>
        public static ZoneAreaTypeGuid ParseExact(string input, string format)
        {
            return new ZoneAreaTypeGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Keeps any valid guid, including unlisted ones, unlike Parse. On failure it sets result
        /// to Unknown and returns false.
        /// </summary>
        public static bool TryParse(string input, out ZoneAreaTypeGuid result)
        {
            if (!Guid.TryParse(input, out var result2))
            {
                result = Unknown;
                return false;
            }

            result = new ZoneAreaTypeGuid(result2);
            return true;
        }

        public static bool TryParseExact(string input, string format, out ZoneAreaTypeGuid result)
        {
            if (!Guid.TryParseExact(input, format, out var result2))
            {
                result = Unknown;
                return false;
            }

            result = new ZoneAreaTypeGuid(result2);
            return true;
        }
        
        public ZoneAreaTypeEnum ToEnum()
        {
            return Map(_guid);
        }

        #region ToGuid
        
        /// <summary>
        /// Casts, then uses the enum ToGuid extension, so a number matching no member yields
        /// Unknown rather than throwing.
        /// </summary>
        public static ZoneAreaTypeGuid ToGuid(long value)
        {
            return ((ZoneAreaTypeEnum) value).ToGuid();
        }

        public static ZoneAreaTypeGuid ToGuid(int value)
        {
            return ((ZoneAreaTypeEnum) value).ToGuid();
        }

        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        public static ZoneAreaTypeGuid? ToGuid(long? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            
            return ((ZoneAreaTypeEnum) value.Value).ToGuid();
        }

        public static ZoneAreaTypeGuid? ToGuid(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return ((ZoneAreaTypeEnum) value.Value).ToGuid();
        }

        #endregion
        
        #region ToEnum

        /// <summary>
        /// Plain cast with no range check. Unlike ToGuid, a number matching no member comes back as
        /// that undefined enum value, not Unknown.
        /// </summary>
        public static ZoneAreaTypeEnum ToEnum(long value)
        {
            return (ZoneAreaTypeEnum) value;
        }

        public static ZoneAreaTypeEnum ToEnum(int value)
        {
            return (ZoneAreaTypeEnum) value;
        }
        
        public static ZoneAreaTypeEnum? ToEnum(long? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return (ZoneAreaTypeEnum) value.Value;
        }

        public static ZoneAreaTypeEnum? ToEnum(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return (ZoneAreaTypeEnum) value.Value;
        }

        #endregion ToEnum
        
        /// <summary>
        /// Tries three readings in order: guid text, then a whole number, then a member name
        /// ignoring case. Each stage ends the search once its parse succeeds, so a valid but
        /// unlisted guid returns Unknown without trying names. For example, "2" gives Polygon,
        /// "marker" gives Marker, and "7" or "abc" gives Unknown. Null fails every test and also
        /// gives Unknown.
        /// </summary>
        public static ZoneAreaTypeGuid Parse(string value)
        {
            if (Guid.TryParse(value, out var guidValue))
            {
                if (guidValue == Unknown.ToGuid())
                {
                    return Unknown;
                }

                if (guidValue == PolyLine.ToGuid())
                {
                    return PolyLine;
                }

                if (guidValue == Polygon.ToGuid())
                {
                    return Polygon;
                }

                if (guidValue == Marker.ToGuid())
                {
                    return Marker;
                }

                return Unknown;
            }

            // These numbers are written out here rather than taken from ZoneAreaTypeEnum, so a
            // change to that enum's values does not change this mapping.
            if (long.TryParse(value, out var longValue))
            {
                if (longValue == 0)
                {
                    return Unknown;
                }

                if (longValue == 1)
                {
                    return PolyLine;
                }

                if (longValue == 2)
                {
                    return Polygon;
                }

                if (longValue == 3)
                {
                    return Marker;
                }

                return Unknown;
            }

            if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Unknown;
            }

            if (string.Compare(value, "PolyLine", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return PolyLine;
            }

            if (string.Compare(value, "Polygon", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Polygon;
            }

            if (string.Compare(value, "Marker", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Marker;
            }

            return Unknown;
        }

        #region Mapping Methods

        /// <summary>
        /// Unlisted guids map to Unknown, so the enum form loses which guid it was; ToLong, ToInt
        /// and the implicit conversions all inherit this.
        /// </summary>
        static ZoneAreaTypeEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown)
            {
                return ZoneAreaTypeEnum.Unknown;
            }

            if (guidValue == _guid_PolyLine)
            {
                return ZoneAreaTypeEnum.PolyLine;
            }

            if (guidValue == _guid_Polygon)
            {
                return ZoneAreaTypeEnum.Polygon;
            }

            if (guidValue == _guid_Marker)
            {
                return ZoneAreaTypeEnum.Marker;
            }

            return ZoneAreaTypeEnum.Unknown;
        }
        
        /// <summary>
        /// Inverse of the method above for the four members; any other enum value gives the Unknown
        /// guid.
        /// </summary>
        static Guid Map(ZoneAreaTypeEnum zoneAreaTypeEnum)
        {
            if (zoneAreaTypeEnum == ZoneAreaTypeEnum.Unknown)
            {
                return _guid_Unknown;
            }

            if (zoneAreaTypeEnum == ZoneAreaTypeEnum.PolyLine)
            {
                return _guid_PolyLine;
            }

            if (zoneAreaTypeEnum == ZoneAreaTypeEnum.Polygon)
            {
                return _guid_Polygon;
            }

            if (zoneAreaTypeEnum == ZoneAreaTypeEnum.Marker)
            {
                return _guid_Marker;
            }

            return _guid_Unknown;

        }
        
        #endregion

        #region List and Dictionary Methods

        /// <summary>
        /// Builds a fresh list on each call, in the same order as Guids.
        /// </summary>
        public static List<ZoneAreaTypeEnum> ToList()
        {
            return new List<ZoneAreaTypeEnum>
            {
                ZoneAreaTypeEnum.Unknown, 
                ZoneAreaTypeEnum.PolyLine, 
                ZoneAreaTypeEnum.Polygon, 
                ZoneAreaTypeEnum.Marker
            };
        }
        
        /// <summary>
        /// Reads the localiser once per member on each call, so the text reflects its current
        /// values; a null localiser throws NullReferenceException.
        /// </summary>
        public static Dictionary<ZoneAreaTypeGuid, string> ToDictionary(IZoneAreaTypeLocaliser localisationRepository)
        {
            return new Dictionary<ZoneAreaTypeGuid, string>
            {
                [Unknown] = localisationRepository.Mobile_Enumeration_ZoneAreaType_Unknown,
                [PolyLine] = localisationRepository.Mobile_Enumeration_ZoneAreaType_PolyLine,
                [Polygon] = localisationRepository.Mobile_Enumeration_ZoneAreaType_Polygon,
                [Marker] = localisationRepository.Mobile_Enumeration_ZoneAreaType_Marker
            };
        }
        
        public static Dictionary<string, string> ToStringDictionary(IZoneAreaTypeLocaliser localisationRepository)
        {
            return new Dictionary<string, string>
            {
                [Unknown.ToString()] = localisationRepository.Mobile_Enumeration_ZoneAreaType_Unknown,
                [PolyLine.ToString()] = localisationRepository.Mobile_Enumeration_ZoneAreaType_PolyLine,
                [Polygon.ToString()] = localisationRepository.Mobile_Enumeration_ZoneAreaType_Polygon,
                [Marker.ToString()] = localisationRepository.Mobile_Enumeration_ZoneAreaType_Marker
            };
        }

        #endregion
        
        #region GetDescription

        /// <summary>
        /// Casts and calls the enum GetDescription extension, so a number matching no member
        /// returns an empty string.
        /// </summary>
        public static string GetDescription(long value, IZoneAreaTypeLocaliser localisationRepository)
        {
            return ((ZoneAreaTypeEnum) value).GetDescription(localisationRepository);
        }

        public static string GetDescription(int value, IZoneAreaTypeLocaliser localisationRepository)
        {
            return ((ZoneAreaTypeEnum) value).GetDescription(localisationRepository);
        }

        #endregion GetDescription
    }
}
