/*
 * Wraps a Guid as one of the seven weekdays, on the same pattern as the country type but with no
 * Unknown member, so every fallback is Mon. Both Map overloads read the private GUID constants,
 * the public instances are built from DayOfTheWeekEnum through Map, and the static constructor
 * registers all seven, Mon to Sun, in _guids. String construction goes through Parse (a GUID, then
 * an integer 1 to 7, then a three-letter name), while Guid construction stores any value as given.
 * Because Mon is also the fallback, the result alone cannot tell a failed parse from a real
 * Monday.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;
using Newtonsoft.Json;

namespace DorriBex.CommonLib.Enumerations
{
    /// <summary>
    /// Holds one Guid, and the attributes send type conversion and JSON through the generic
    /// GUID-typed converters. A default(DayOfTheWeekGuid) holds Guid.Empty, which matches no
    /// constant: it compares unequal to Mon, yet ToEnum reports Mon.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<DayOfTheWeekGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<DayOfTheWeekGuid>))]
    public struct DayOfTheWeekGuid : IGuidTyped
    {
        #region Fields

        /// <summary>
        /// The only instance state; equality, hashing and text output all come from it.
        /// </summary>
        private Guid _guid;
        /// <summary>
        /// The static constructor fills this once with all seven days in week order, starting with
        /// Mon.
        /// </summary>
        private static readonly List<DayOfTheWeekGuid> _guids = new List<DayOfTheWeekGuid>();
        /// <summary>
        /// Returns a copy on each read, so callers cannot change the shared list.
        /// </summary>
        public static List<DayOfTheWeekGuid> Guids { get { return new List<DayOfTheWeekGuid>(_guids); } }

        /// <summary>
        /// These must stay above the public instances. Static initialisers run in textual order and
        /// the instances read these constants through Map, so declaring them lower would give every
        /// day Guid.Empty.
        /// </summary>
        private static readonly Guid _guid_Mon = new Guid("250515BB-E72A-4124-9595-233CCF9B868C");
        private static readonly Guid _guid_Tue = new Guid("7F932791-0D3F-4D2C-B2C5-9313A4F6392A");
        private static readonly Guid _guid_Wed = new Guid("434836A7-01F5-4A81-A3FC-302AFDAA2588");
        private static readonly Guid _guid_Thu = new Guid("A34EF39C-C755-4229-AE64-0575AE74C867");
        private static readonly Guid _guid_Fri = new Guid("0EE61C06-52E0-4E07-B4A4-2ABD1FBB6FBC");
        private static readonly Guid _guid_Sat = new Guid("654EACD7-5D27-4019-B8A0-4463E15022C8");
        private static readonly Guid _guid_Sun = new Guid("DB74D5B6-AA1A-4158-9035-5BEE04F3CD83");

        /// <summary>
        /// Each instance is built through Map(DayOfTheWeekEnum), so it takes its constant above.
        /// </summary>
        public static readonly DayOfTheWeekGuid Mon = new DayOfTheWeekGuid(DayOfTheWeekEnum.Mon);
        public static readonly DayOfTheWeekGuid Tue = new DayOfTheWeekGuid(DayOfTheWeekEnum.Tue);
        public static readonly DayOfTheWeekGuid Wed = new DayOfTheWeekGuid(DayOfTheWeekEnum.Wed);
        public static readonly DayOfTheWeekGuid Thu = new DayOfTheWeekGuid(DayOfTheWeekEnum.Thu);
        public static readonly DayOfTheWeekGuid Fri = new DayOfTheWeekGuid(DayOfTheWeekEnum.Fri);
        public static readonly DayOfTheWeekGuid Sat = new DayOfTheWeekGuid(DayOfTheWeekEnum.Sat);
        public static readonly DayOfTheWeekGuid Sun = new DayOfTheWeekGuid(DayOfTheWeekEnum.Sun);

        #endregion

        #region Constructors

        /// <summary>
        /// Runs after the field initialisers, so each added instance already carries its GUID;
        /// Guids depends on this order.
        /// </summary>
        static DayOfTheWeekGuid()
        {
            _guids.Add(Mon);
            _guids.Add(Tue);
            _guids.Add(Wed);
            _guids.Add(Thu);
            _guids.Add(Fri);
            _guids.Add(Sat);
            _guids.Add(Sun);
        }

        /// <summary>
        /// Stores the GUID without validation. An unlisted GUID is kept and printed as is, though
        /// ToEnum reports Mon.
        /// </summary>
        public DayOfTheWeekGuid(Guid guid)
        {
            _guid = guid;
        }

        public DayOfTheWeekGuid(DayOfTheWeekEnum enumValue)
        {
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Goes through Parse, so any unrecognised text, including null, becomes Mon's GUID. For
        /// example "fri" gives the Fri GUID and "0" gives Mon.
        /// </summary>
        public DayOfTheWeekGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Wraps the Guid produced by the string's FromShortId extension without matching it
        /// against the constants.
        /// </summary>
        public static DayOfTheWeekGuid FromShortId(string shortId)
        {
            return new DayOfTheWeekGuid(shortId.FromShortId());
        }

        #endregion

        #region Operators

        /// <summary>
        /// Any string converts implicitly and the conversion never fails; unparsable text becomes
        /// Mon without any error.
        /// </summary>
        public static implicit operator DayOfTheWeekGuid(string guidString)
        {
            return new DayOfTheWeekGuid(guidString);
        }

        /// <summary>
        /// A null value stays null; otherwise Map(Guid) decides, with Mon as the fallback.
        /// </summary>
        public static implicit operator DayOfTheWeekEnum?(DayOfTheWeekGuid? dayOfTheWeekGuid)
        {
            return dayOfTheWeekGuid == null ? new DayOfTheWeekEnum?() : Map(dayOfTheWeekGuid.Value._guid);
        }

        public static implicit operator DayOfTheWeekEnum(DayOfTheWeekGuid dayOfTheWeekGuid)
        {
            return Map(dayOfTheWeekGuid._guid);
        }

        /// <summary>
        /// Compares raw GUIDs, so a value holding an unlisted GUID is not equal to Mon even though
        /// both convert to DayOfTheWeekEnum.Mon.
        /// </summary>
        public static bool operator ==(DayOfTheWeekGuid value1, DayOfTheWeekGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(DayOfTheWeekGuid value1, DayOfTheWeekGuid value2)
        {
            return value1._guid != value2._guid;
        }

        #endregion

        #region Methods

        public bool Equals(DayOfTheWeekGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// A boxed Guid with the same value counts as equal; null and any other type do not.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (obj is Guid)
            {
                var guid = (Guid)obj;
                return guid == _guid;
            }
            if (obj.GetType() != GetType()) return false;
            return Equals((DayOfTheWeekGuid)obj);
        }

        /// <summary>
        /// Matches Guid's hash so equal values share a hash, which the instance-keyed dictionary in
        /// ToDictionary needs.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Changes this value in place and accepts GUID text only, with no integer or name parsing.
        /// On failure it returns false and keeps the old GUID.
        /// </summary>
        public bool Bind(string value)
        {
            Guid result;
            if (Guid.TryParse(value, out result))
            {
                _guid = result;
                return true;
            }
            return false;
        }

        [NotNull]
        public override string ToString()
        {
            return _guid.ToString();
        }

        [NotNull]
        public string ToString([CanBeNull] string format)
        {
            return _guid.ToString(format);
        }

        public Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// Goes through ToEnum, so an unlisted GUID reports Mon's underlying value.
        /// </summary>
        public long? ToLong()
        {
            return (long)this.ToEnum();
        }

        /// <summary>
        /// Narrows through long to int, with the same Mon fallback as ToLong.
        /// </summary>
        public int ToInt()
        {
            return (int)(long)this.ToEnum();
        }

        public DayOfTheWeekEnum ToEnum()
        {
            return Map(_guid);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Guid.ParseExact throws on text that is not in the given format, so this method does not
        /// fall back to Mon.
        /// </summary>
        public static DayOfTheWeekGuid ParseExact(string input, [NotNull] string format)
        {
            return new DayOfTheWeekGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Any well-formed GUID succeeds and is kept raw, whether listed or not. On failure the out
        /// value is Mon, so callers must test the return value rather than the result.
        /// </summary>
        public static bool TryParse([CanBeNull] string input, out DayOfTheWeekGuid result)
        {
            Guid guid;
            if (Guid.TryParse(input, out guid))
            {
                result = new DayOfTheWeekGuid(guid);
                return true;
            }
            else
            {
                result = Mon;
                return false;
            }
        }

        /// <summary>
        /// Works like TryParse, but the text must also match the given Guid format specifier; a
        /// failure again yields Mon.
        /// </summary>
        public static bool TryParseExact([CanBeNull] string input, [NotNull] string format, out DayOfTheWeekGuid result)
        {
            Guid guid;
            if (Guid.TryParseExact(input, format, out guid))
            {
                result = new DayOfTheWeekGuid(guid);
                return true;
            }
            else
            {
                result = Mon;
                return false;
            }
        }

        /// <summary>
        /// Casts to the enum, then maps through its ToGuid extension.
        /// </summary>
        public static DayOfTheWeekGuid ToGuid(long value)
        {
            return ((DayOfTheWeekEnum)value).ToGuid();
        }

        public static DayOfTheWeekGuid ToGuid(int value)
        {
            return ((DayOfTheWeekEnum)value).ToGuid();
        }

        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        public static DayOfTheWeekGuid? ToGuid(long? value)
        {
            return value == null ? new DayOfTheWeekGuid?() : ((DayOfTheWeekEnum)value.Value).ToGuid();
        }

        public static DayOfTheWeekGuid? ToGuid(int? value)
        {
            return value == null ? new DayOfTheWeekGuid?() : ((DayOfTheWeekEnum)value.Value).ToGuid();
        }

        /// <summary>
        /// A plain cast: integers that name no day pass through as unnamed enum values.
        /// </summary>
        public static DayOfTheWeekEnum ToEnum(long value)
        {
            return (DayOfTheWeekEnum)value;
        }

        public static DayOfTheWeekEnum ToEnum(int value)
        {
            return (DayOfTheWeekEnum)value;
        }

        public static DayOfTheWeekEnum? ToEnum(long? value)
        {
            return value == null ? new DayOfTheWeekEnum?() : (DayOfTheWeekEnum)value.Value;
        }

        public static DayOfTheWeekEnum? ToEnum(int? value)
        {
            return value == null ? new DayOfTheWeekEnum?() : (DayOfTheWeekEnum)value.Value;
        }

        /// <summary>
        /// Tries three forms in order, and any unmatched value ends in Mon. A GUID string is
        /// matched against the constants, an integer against the literal table 1 to 7, and
        /// otherwise the text against the three-letter names ignoring case. For example "3" gives
        /// Wed, "SUN" gives Sun and "8" gives Mon; "Monday" also gives Mon, but only through the
        /// final fallback. A null input fails every stage and also gives Mon.
        /// </summary>
        public static DayOfTheWeekGuid Parse(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid))
            {
                if (guid == Mon.ToGuid()) return Mon;
                if (guid == Tue.ToGuid()) return Tue;
                if (guid == Wed.ToGuid()) return Wed;
                if (guid == Thu.ToGuid()) return Thu;
                if (guid == Fri.ToGuid()) return Fri;
                if (guid == Sat.ToGuid()) return Sat;
                if (guid == Sun.ToGuid()) return Sun;
                return Mon;
            }
            long valueLong;
            if( Int64.TryParse(value, out valueLong) )
            {
                if( valueLong == 1 ) return Mon;
                if( valueLong == 2 ) return Tue;
                if( valueLong == 3 ) return Wed;
                if( valueLong == 4 ) return Thu;
                if( valueLong == 5 ) return Fri;
                if( valueLong == 6 ) return Sat;
                if( valueLong == 7 ) return Sun;
                return Mon;
            }
            if (String.Compare(value, "Mon", StringComparison.OrdinalIgnoreCase) == 0) return Mon;
            if (String.Compare(value, "Tue", StringComparison.OrdinalIgnoreCase) == 0) return Tue;
            if (String.Compare(value, "Wed", StringComparison.OrdinalIgnoreCase) == 0) return Wed;
            if (String.Compare(value, "Thu", StringComparison.OrdinalIgnoreCase) == 0) return Thu;
            if (String.Compare(value, "Fri", StringComparison.OrdinalIgnoreCase) == 0) return Fri;
            if (String.Compare(value, "Sat", StringComparison.OrdinalIgnoreCase) == 0) return Sat;
            if (String.Compare(value, "Sun", StringComparison.OrdinalIgnoreCase) == 0) return Sun;
            return Mon;
        }

        /// <summary>
        /// Unlisted GUIDs, including Guid.Empty, fall back to Mon. This table,
        /// Map(DayOfTheWeekEnum) and Parse must stay in step.
        /// </summary>
        private static DayOfTheWeekEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Mon) return DayOfTheWeekEnum.Mon;
            if (guidValue == _guid_Tue) return DayOfTheWeekEnum.Tue;
            if (guidValue == _guid_Wed) return DayOfTheWeekEnum.Wed;
            if (guidValue == _guid_Thu) return DayOfTheWeekEnum.Thu;
            if (guidValue == _guid_Fri) return DayOfTheWeekEnum.Fri;
            if (guidValue == _guid_Sat) return DayOfTheWeekEnum.Sat;
            if (guidValue == _guid_Sun) return DayOfTheWeekEnum.Sun;
            return DayOfTheWeekEnum.Mon;
        }

        /// <summary>
        /// Inverse of Map(Guid); an enum value with no case returns Mon's GUID.
        /// </summary>
        private static Guid Map(DayOfTheWeekEnum dayOfTheWeekEnum)
        {
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Mon) return _guid_Mon;
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Tue) return _guid_Tue;
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Wed) return _guid_Wed;
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Thu) return _guid_Thu;
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Fri) return _guid_Fri;
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Sat) return _guid_Sat;
            if (dayOfTheWeekEnum == DayOfTheWeekEnum.Sun) return _guid_Sun;
            return _guid_Mon;
        }

        /// <summary>
        /// Lists all seven days in week order, Monday first, in a new list on each call.
        /// </summary>
        public static List<DayOfTheWeekEnum> ToList()
        {
            var list = new List<DayOfTheWeekEnum>
            {
                DayOfTheWeekEnum.Mon,
                DayOfTheWeekEnum.Tue,
                DayOfTheWeekEnum.Wed,
                DayOfTheWeekEnum.Thu,
                DayOfTheWeekEnum.Fri,
                DayOfTheWeekEnum.Sat,
                DayOfTheWeekEnum.Sun,
            };
            return list;
        }

        /// <summary>
        /// Keyed by instance with seven entries, and each label is read from the localiser on every
        /// call.
        /// </summary>
        public static Dictionary<DayOfTheWeekGuid, string> ToDictionary(IDayOfTheWeekLocaliser localisationRepository)
        {
            var retVal = new Dictionary<DayOfTheWeekGuid, string>();
            retVal[Mon] = localisationRepository.Common_Enumeration_DayOfTheWeek_Mon;
            retVal[Tue] = localisationRepository.Common_Enumeration_DayOfTheWeek_Tue;
            retVal[Wed] = localisationRepository.Common_Enumeration_DayOfTheWeek_Wed;
            retVal[Thu] = localisationRepository.Common_Enumeration_DayOfTheWeek_Thu;
            retVal[Fri] = localisationRepository.Common_Enumeration_DayOfTheWeek_Fri;
            retVal[Sat] = localisationRepository.Common_Enumeration_DayOfTheWeek_Sat;
            retVal[Sun] = localisationRepository.Common_Enumeration_DayOfTheWeek_Sun;
            return retVal;
        }

        /// <summary>
        /// Holds the same labels keyed by each GUID's default ToString text, which is lowercase
        /// with hyphens, so lookups must use that form.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(IDayOfTheWeekLocaliser localisationRepository)
        {
            var retVal = new Dictionary<string, string>();
            retVal[Mon.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Mon;
            retVal[Tue.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Tue;
            retVal[Wed.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Wed;
            retVal[Thu.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Thu;
            retVal[Fri.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Fri;
            retVal[Sat.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Sat;
            retVal[Sun.ToString()] = localisationRepository.Common_Enumeration_DayOfTheWeek_Sun;
            return retVal;
        }

        /// <summary>
        /// Casts to the enum and delegates to its GetDescription extension.
        /// </summary>
        public static string GetDescription(long value, IDayOfTheWeekLocaliser localisationRepository)
        {
            return ((DayOfTheWeekEnum)value).GetDescription(localisationRepository);
        }

        public static string GetDescription(int value, IDayOfTheWeekLocaliser localisationRepository)
        {
            return ((DayOfTheWeekEnum)value).GetDescription(localisationRepository);
        }

        #endregion
    }
}
