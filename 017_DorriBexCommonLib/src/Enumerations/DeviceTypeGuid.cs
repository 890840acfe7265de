using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.CommonLib.Enumerations
{
    /// <summary>
    /// Wraps a device platform identifier; the attributes make model binding and JSON use the
    /// identifier text.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<DeviceTypeGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<DeviceTypeGuid>))]
    public struct DeviceTypeGuid : IGuidTyped
    {
        Guid                  _guid           ;
        /// <summary>
        /// Holds the selectable platforms; Unknown is left out on purpose of this list only by the
        /// static constructor below.
        /// </summary>
        static List<DeviceTypeGuid> _guids = new List<DeviceTypeGuid>();

        public static List<DeviceTypeGuid> Guids
        {
            get
            {
                // A copy is returned so callers cannot change the shared list.
                return new List<DeviceTypeGuid>(_guids);
            }
        }


        /// <summary>
        /// The all-zero identifier is what a default-constructed struct also holds, so
        /// default(DeviceTypeGuid) equals Unknown.
        /// </summary>
        static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000")   ;
        static readonly Guid _guid_Android = new Guid("AC5ECA29-A97D-4AD9-909E-837945EF04AB")   ;
        static readonly Guid _guid_iOS     = new Guid("39CFA97B-2464-4FC7-AF37-26139E917D21")   ;

        public static readonly DeviceTypeGuid Unknown     = new DeviceTypeGuid(DeviceTypeEnum.Unknown     );
        public static readonly DeviceTypeGuid Android     = new DeviceTypeGuid(DeviceTypeEnum.Android     );
        public static readonly DeviceTypeGuid iOS         = new DeviceTypeGuid(DeviceTypeEnum.iOS         );

        /// <summary>
        /// Runs after the field initialisers above, so Android and iOS are already built when
        /// added.
        /// </summary>
        static DeviceTypeGuid()
        {
            _guids.Add(Android      );
            _guids.Add(iOS          );
        }
        /// <summary>
        /// Create a new instance from a guid value
        /// </summary>
        /// <param name="guid">The guid value</param>
        public DeviceTypeGuid(Guid guid)
        {
            _guid = guid;
        }
        /// <summary>
        /// Create a new instance from an internal enum
        /// </summary>
        /// <param name="enumValue">The enum value</param>
        public DeviceTypeGuid(DeviceTypeEnum enumValue)
        {
            // An enum value with no mapping is stored as the Unknown identifier.
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Create a new instance from a string value.
        /// </summary>
        /// <param name="stringValue">The string value</param>
        public DeviceTypeGuid(string stringValue)
        {
            // Goes through Parse, so unparseable or unmatched text becomes Unknown instead of
            // throwing.
            _guid = Parse(stringValue).ToGuid();
        }


        /// <summary>
        /// Converts shortId into DeviceTypeGuid
        /// </summary>
        /// <param name="shortId">shortId</param>
        /// <returns>DeviceTypeGuid</returns>
        public static DeviceTypeGuid FromShortId(string shortId)
        {
            return new DeviceTypeGuid(GuidExtensions.FromShortId(shortId));
        }


        /// <summary>
        /// Create a new instance from a string value.
        /// </summary>
        /// <param name="guidString">The string value</param>
        public static implicit operator DeviceTypeGuid(string guidString)
        {
            return new DeviceTypeGuid(guidString);
        }


        /// <summary>
        /// Null stays null; an unmatched identifier maps to Unknown.
        /// </summary>
        public static implicit operator DeviceTypeEnum?(DeviceTypeGuid? deviceTypeGuid)
        {
            if ( ! deviceTypeGuid.HasValue )
            {
                return null;
            }

            return Map(deviceTypeGuid.Value._guid);
        }


        public static implicit operator DeviceTypeEnum(DeviceTypeGuid deviceTypeGuid)
        {
            return Map(deviceTypeGuid._guid);
        }

        #region Equality

        /// <summary>
        /// Gets a value indicating whether the first <see cref="DeviceTypeGuid"/> 
        /// is equal to the second <see cref="DeviceTypeGuid"/>.
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value.</param>
        /// <returns>
        /// <c>true</c> if the first value is equal to the second value; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(DeviceTypeGuid value1, DeviceTypeGuid value2)
        {
            return value1._guid == value2._guid;
        }


        /// <summary>
        /// Gets a value indicating whether the first <see cref="DeviceTypeGuid"/> 
        /// is not equal to the second <see cref="DeviceTypeGuid"/>.
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value.</param>
        /// <returns>
        /// <c>true</c> if the first value is not equal to the second value; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(DeviceTypeGuid value1, DeviceTypeGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Returns a value indicating whether this value is equal to a specified <see cref="DeviceTypeGuid"/> value.
        /// </summary>
        /// <param name="other">A <see cref="DeviceTypeGuid"/> value to compare to this instance.</param>
        /// <returns>true if <paramref name="other"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(DeviceTypeGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Returns a value indicating whether this value is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>
        /// true if <paramref name="obj"/> is a <see cref="DeviceTypeGuid"/> and has the same value as this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {

            if (obj == null)
            {
                return false;
            }

            // A bare Guid compares equal when it holds the same identifier, so Equals is not
            // symmetric with Guid.Equals.
            if (obj is Guid)
            {
                var value = (Guid)obj;
                return value == _guid;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }


            return Equals((DeviceTypeGuid)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        #endregion

        #region String methods

        /// <summary>
        /// Bind Guid from Json string value
        /// </summary>
        /// <param name="value">Json string value</param>
        /// <returns>False if the value is not a valid DeviceTypeGuid</returns>
        public bool Bind(string value)
        {
            Guid guid;

            if (Guid.TryParse(value, out guid))
            {
                _guid = guid;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns the guid value of this instance as a string.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> containing the guid value.</returns>
        public override string ToString()
        {
            return _guid.ToString();
        }


        public string ToString(string format)
        {
            return _guid.ToString(format);
        }

        #endregion

        #region PortableGuid conversions

        /// <summary>
        /// Converts the current <see cref="DeviceTypeGuid"/> to an instance of <see cref="Guid"/>.
        /// </summary>
        /// <returns>An instance of <see cref="Guid"/> based on the current <see cref="DeviceTypeGuid"/>.</returns>
        public Guid ToGuid()
        {
            return _guid;
        }

		/// <summary>
		/// Never returns null despite the nullable type.
		/// </summary>
		public long? ToLong()
		{
			return (long)ToEnum();
		}

		public int ToInt()
		{
			// Goes through the enum, so an unmatched identifier gives the number of Unknown.
			return (int)(long)ToEnum();
		}

		public DeviceTypeEnum ToEnum()
		{
			return Map(_guid);
		}

		public static DeviceTypeGuid ParseExact
		(
			String input,
			String format
		)
		{
			return new DeviceTypeGuid(Guid.ParseExact(input, format));
		}

		/// <summary>
		/// Accepts any well-formed identifier without checking it against the known platforms; on
		/// failure the result is Unknown.
		/// </summary>
		public static bool TryParse
		(
			string          input,
			out DeviceTypeGuid result
		)
		{
			Guid guid;

			if (!Guid.TryParse(input, out guid))
			{
				result = DeviceTypeGuid.Unknown;
				return false;
			}

			result  = new DeviceTypeGuid(guid);
			return true;
		}

		public static bool TryParseExact
		(
			string    input,
			string    format,
			out DeviceTypeGuid result
		)
		{
			Guid guid;

			if (!Guid.TryParseExact(input, format, out guid))
			{
				result = DeviceTypeGuid.Unknown;
				return false;
			}

			result  = new DeviceTypeGuid(guid);
			return true;
		}



		/// <summary>
		/// A number with no named enum member falls back to Unknown.
		/// </summary>
		public static DeviceTypeGuid ToGuid(long value)
		{
			return DeviceTypeExtensions.ToGuid((DeviceTypeEnum)value);
		}

		public static DeviceTypeGuid ToGuid(int value)
		{
			return DeviceTypeExtensions.ToGuid((DeviceTypeEnum)(long)value);
		}


		public string ToShortId()
		{
			return _guid.ToShortId();
		}


		/// <summary>
		/// Null stays null; other numbers follow the same Unknown fallback.
		/// </summary>
		public static DeviceTypeGuid? ToGuid(long? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return DeviceTypeExtensions.ToGuid((DeviceTypeEnum)value.Value);
		}


		public static DeviceTypeGuid? ToGuid(int? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return DeviceTypeExtensions.ToGuid((DeviceTypeEnum)(long)value.Value);
		}


		/// <summary>
		/// Plain cast with no range check, so the result may be an unnamed enum value.
		/// </summary>
		public static DeviceTypeEnum ToEnum(long value)
		{
			return (DeviceTypeEnum)value;
		}


		public static DeviceTypeEnum ToEnum(int value)
		{
			return (DeviceTypeEnum)(long)value;
		}


		public static DeviceTypeEnum? ToEnum(long? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return (DeviceTypeEnum)value.Value;
		}


		public static DeviceTypeEnum? ToEnum(int? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return (DeviceTypeEnum)(long)value.Value;
		}


		#endregion

        /// <summary>
        /// Tries identifier text, then a number, then a case-insensitive name. Each stage that
        /// parses but matches nothing returns Unknown without trying later stages, so "5" never
        /// reaches the name checks. Null or other input also ends as Unknown.
        /// </summary>
        public static DeviceTypeGuid Parse(string value)
        {
            Guid guid;

            if ( Guid.TryParse(value, out guid) )
            {
                if (guid == Unknown.ToGuid()) { return Unknown; }
                if (guid == Android.ToGuid()) { return Android; }
                if (guid == iOS.ToGuid()) { return iOS; }

                return Unknown;
            }

            long number;

            if ( long.TryParse(value, out number) )
            {
                // The enum values are compared after a cast to int, so a long outside int range
                // never matches.
                if (number == (int)DeviceTypeEnum.Unknown) { return Unknown; }
                if (number == (int)DeviceTypeEnum.Android) { return Android; }
                if (number == (int)DeviceTypeEnum.iOS) { return iOS; }

                return Unknown;
            }

            if (string.Compare(value, "Unknown"               , StringComparison.OrdinalIgnoreCase) == 0) { return Unknown; }
            if (string.Compare(value, "Android"               , StringComparison.OrdinalIgnoreCase) == 0) { return Android; }
            if (string.Compare(value, "iOS"                   , StringComparison.OrdinalIgnoreCase) == 0) { return iOS; }

            return Unknown;
        }


        /// <summary>
        /// Unmatched identifiers map to Unknown, which also makes ToEnum and the enum conversion
        /// lossy.
        /// </summary>
        static DeviceTypeEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown)                                          return DeviceTypeEnum.Unknown;
            if (guidValue == _guid_Android)                                          return DeviceTypeEnum.Android;
            if (guidValue == _guid_iOS)                                              return DeviceTypeEnum.iOS;

            return DeviceTypeEnum.Unknown;
        }


        static Guid Map(DeviceTypeEnum deviceTypeEnum)
        {
            if (deviceTypeEnum == DeviceTypeEnum.Unknown)                   return _guid_Unknown;
            if (deviceTypeEnum == DeviceTypeEnum.Android)                   return _guid_Android;
            if (deviceTypeEnum == DeviceTypeEnum.iOS)                       return _guid_iOS;

            return _guid_Unknown;
        }

        // utilities

        #region Utilities

        /// <summary>
        /// Return the values as a list of devicetype
        /// </summary>
        /// <returns>list of devicetype</returns>
        public static List<DeviceTypeEnum> ToList()
        {
            // Lists the selectable platforms only; Unknown is left out, matching Guids.
            var list = new List<DeviceTypeEnum>();
            list.Add(DeviceTypeEnum.Android);
            list.Add(DeviceTypeEnum.iOS);
            return list;
        }

        /// <summary>
        /// Returns the values into a dictionary
        /// </summary>
        /// <returns>list of devicetype</returns>
        public static Dictionary<DeviceTypeGuid,string> ToDictionary(IDeviceTypeLocaliser localisationRepository)
        {
            // Keys are the identifier structs; Unknown has no entry.
            var list = new Dictionary<DeviceTypeGuid, string>();
            list[Android]                     = localisationRepository.Common_Enumeration_DeviceType_Android;
            list[iOS]                         = localisationRepository.Common_Enumeration_DeviceType_iOS;
            return list;
        }


        public static Dictionary<string, string> ToStringDictionary(IDeviceTypeLocaliser localisationRepository)
        {
            var list = new Dictionary<string, string>();
            // Keys are the identifier strings from ToString in the default format, so lookups must
            // use that same format.
            list[Android.ToString()]                     = localisationRepository.Common_Enumeration_DeviceType_Android;
            list[iOS.ToString()]                         = localisationRepository.Common_Enumeration_DeviceType_iOS;
            return list;
        }


        /// <summary>
        /// Numbers without a named member give an empty string.
        /// </summary>
        public static string GetDescription
        (
                long       value,
            IDeviceTypeLocaliser localisationRepository
        )
        {
            return ((DeviceTypeEnum)value).GetDescription(localisationRepository);
        }


        public static string GetDescription
        (
                 int   value,
            IDeviceTypeLocaliser localisationRepository
        )
        {
            return ((DeviceTypeEnum)(long)value).GetDescription(localisationRepository);
        }


        #endregion
    }

}
