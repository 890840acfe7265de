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
    /// Wraps a gender identifier; the attributes make model binding and JSON use the identifier
    /// text.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<GenderGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<GenderGuid>))]
    public struct GenderGuid : IGuidTyped
    {
        Guid                  _guid           ;
        /// <summary>
        /// Holds all three values, including UnSpecified, in declaration order.
        /// </summary>
        static List<GenderGuid> _guids = new List<GenderGuid>();

        public static List<GenderGuid> Guids
        {
            get
            {
                // A copy is returned so callers cannot change the shared list.
                return new List<GenderGuid>(_guids);
            }
        }


        /// <summary>
        /// None of these is all zero, so a default-constructed struct matches no named value, and
        /// maps to Male through Map.
        /// </summary>
        static readonly Guid _guid_Male      = new Guid("432D5BB3-D50B-492A-85BE-561F0D043853")   ;
        static readonly Guid _guid_Female    = new Guid("61C2AC9D-E8C7-4BA4-9ED1-75A40014CB90")   ;
        static readonly Guid _guid_UnSpecified= new Guid("3ED6A41D-5847-4874-9CAB-3EF156B6A637")   ;

        public static readonly GenderGuid Male      = new GenderGuid(GenderEnum.Male      );
        public static readonly GenderGuid Female    = new GenderGuid(GenderEnum.Female    );
        public static readonly GenderGuid UnSpecified= new GenderGuid(GenderEnum.UnSpecified);

        /// <summary>
        /// Runs after the field initialisers above, so the three values are already built when
        /// added.
        /// </summary>
        static GenderGuid()
        {
            _guids.Add(Male      );
            _guids.Add(Female    );
            _guids.Add(UnSpecified);
        }
        /// <summary>
        /// Create a new instance from a guid value
        /// </summary>
        /// <param name="guid">The guid value</param>
        public GenderGuid(Guid guid)
        {
            _guid = guid;
        }
        /// <summary>
        /// Create a new instance from an internal enum
        /// </summary>
        /// <param name="enumValue">The enum value</param>
        public GenderGuid(GenderEnum enumValue)
        {
            // An enum value with no mapping is stored as the Male identifier.
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Create a new instance from a string value.
        /// </summary>
        /// <param name="stringValue">The string value</param>
        public GenderGuid(string stringValue)
        {
            // Goes through Parse, so unparseable or unmatched text becomes Male instead of
            // throwing.
            _guid = Parse(stringValue).ToGuid();
        }


        /// <summary>
        /// Converts shortId into GenderGuid
        /// </summary>
        /// <param name="shortId">shortId</param>
        /// <returns>GenderGuid</returns>
        public static GenderGuid FromShortId(string shortId)
        {
            return new GenderGuid(GuidExtensions.FromShortId(shortId));
        }


        /// <summary>
        /// Create a new instance from a string value.
        /// </summary>
        /// <param name="guidString">The string value</param>
        public static implicit operator GenderGuid(string guidString)
        {
            return new GenderGuid(guidString);
        }


        /// <summary>
        /// Null stays null; any unmatched identifier maps to Male.
        /// </summary>
        public static implicit operator GenderEnum?(GenderGuid? genderGuid)
        {
            if ( ! genderGuid.HasValue )
            {
                return null;
            }

            return Map(genderGuid.Value._guid);
        }


        public static implicit operator GenderEnum(GenderGuid genderGuid)
        {
            return Map(genderGuid._guid);
        }

        #region Equality

        /// <summary>
        /// Gets a value indicating whether the first <see cref="GenderGuid"/> 
        /// is equal to the second <see cref="GenderGuid"/>.
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value.</param>
        /// <returns>
        /// <c>true</c> if the first value is equal to the second value; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(GenderGuid value1, GenderGuid value2)
        {
            return value1._guid == value2._guid;
        }


        /// <summary>
        /// Gets a value indicating whether the first <see cref="GenderGuid"/> 
        /// is not equal to the second <see cref="GenderGuid"/>.
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value.</param>
        /// <returns>
        /// <c>true</c> if the first value is not equal to the second value; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(GenderGuid value1, GenderGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Returns a value indicating whether this value is equal to a specified <see cref="GenderGuid"/> value.
        /// </summary>
        /// <param name="other">A <see cref="GenderGuid"/> value to compare to this instance.</param>
        /// <returns>true if <paramref name="other"/> has the same value as this instance; otherwise, false.</returns>
        public bool Equals(GenderGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Returns a value indicating whether this value is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>
        /// true if <paramref name="obj"/> is a <see cref="GenderGuid"/> and has the same value as this instance; otherwise, false.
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


            return Equals((GenderGuid)obj);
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
        /// <returns>False if the value is not a valid GenderGuid</returns>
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
        /// Converts the current <see cref="GenderGuid"/> to an instance of <see cref="Guid"/>.
        /// </summary>
        /// <returns>An instance of <see cref="Guid"/> based on the current <see cref="GenderGuid"/>.</returns>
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
			// Goes through the enum, so an unmatched identifier gives the number of Male.
			return (int)(long)ToEnum();
		}

		public GenderEnum ToEnum()
		{
			return Map(_guid);
		}

		public static GenderGuid ParseExact
		(
			String input,
			String format
		)
		{
			return new GenderGuid(Guid.ParseExact(input, format));
		}

		/// <summary>
		/// Accepts any well-formed identifier without checking it; on failure the result is Male,
		/// not UnSpecified.
		/// </summary>
		public static bool TryParse
		(
			string          input,
			out GenderGuid result
		)
		{
			Guid guid;

			if (!Guid.TryParse(input, out guid))
			{
				result = GenderGuid.Male;
				return false;
			}

			result  = new GenderGuid(guid);
			return true;
		}

		public static bool TryParseExact
		(
			string    input,
			string    format,
			out GenderGuid result
		)
		{
			Guid guid;

			if (!Guid.TryParseExact(input, format, out guid))
			{
				result = GenderGuid.Male;
				return false;
			}

			result  = new GenderGuid(guid);
			return true;
		}



		/// <summary>
		/// A number with no named enum member falls back to Male.
		/// </summary>
		public static GenderGuid ToGuid(long value)
		{
			return GenderExtensions.ToGuid((GenderEnum)value);
		}

		public static GenderGuid ToGuid(int value)
		{
			return GenderExtensions.ToGuid((GenderEnum)(long)value);
		}


		public string ToShortId()
		{
			return _guid.ToShortId();
		}


		/// <summary>
		/// Null stays null; other numbers follow the same Male fallback.
		/// </summary>
		public static GenderGuid? ToGuid(long? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return GenderExtensions.ToGuid((GenderEnum)value.Value);
		}


		public static GenderGuid? ToGuid(int? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return GenderExtensions.ToGuid((GenderEnum)(long)value.Value);
		}


		/// <summary>
		/// Plain cast with no range check, so the result may be an unnamed enum value.
		/// </summary>
		public static GenderEnum ToEnum(long value)
		{
			return (GenderEnum)value;
		}


		public static GenderEnum ToEnum(int value)
		{
			return (GenderEnum)(long)value;
		}


		public static GenderEnum? ToEnum(long? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return (GenderEnum)value.Value;
		}


		public static GenderEnum? ToEnum(int? value)
		{
			if (!value.HasValue)
			{
				return null;
			}

			return (GenderEnum)(long)value.Value;
		}


		#endregion

        /// <summary>
        /// Tries identifier text, then a number, then a case-insensitive name. Each stage that
        /// parses but matches nothing returns Male without trying later stages; null or other input
        /// also ends as Male, never UnSpecified.
        /// </summary>
        public static GenderGuid Parse(string value)
        {
            Guid guid;

            if ( Guid.TryParse(value, out guid) )
            {
                if (guid == Male.ToGuid()) { return Male; }
                if (guid == Female.ToGuid()) { return Female; }
                if (guid == UnSpecified.ToGuid()) { return UnSpecified; }

                return Male;
            }

            long number;

            if ( long.TryParse(value, out number) )
            {
                // The enum values are compared after a cast to int, so a long outside int range
                // never matches.
                if (number == (int)GenderEnum.Male) { return Male; }
                if (number == (int)GenderEnum.Female) { return Female; }
                if (number == (int)GenderEnum.UnSpecified) { return UnSpecified; }

                return Male;
            }

            if (string.Compare(value, "Male"                  , StringComparison.OrdinalIgnoreCase) == 0) { return Male; }
            if (string.Compare(value, "Female"                , StringComparison.OrdinalIgnoreCase) == 0) { return Female; }
            if (string.Compare(value, "UnSpecified"           , StringComparison.OrdinalIgnoreCase) == 0) { return UnSpecified; }

            return Male;
        }


        /// <summary>
        /// Unmatched identifiers map to Male, so ToEnum cannot tell an unknown value from a real
        /// Male.
        /// </summary>
        static GenderEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Male)                                             return GenderEnum.Male;
            if (guidValue == _guid_Female)                                           return GenderEnum.Female;
            if (guidValue == _guid_UnSpecified)                                      return GenderEnum.UnSpecified;

            return GenderEnum.Male;
        }


        static Guid Map(GenderEnum genderEnum)
        {
            if (genderEnum == GenderEnum.Male)                           return _guid_Male;
            if (genderEnum == GenderEnum.Female)                         return _guid_Female;
            if (genderEnum == GenderEnum.UnSpecified)                    return _guid_UnSpecified;

            return _guid_Male;
        }

        // utilities

        #region Utilities

        /// <summary>
        /// Return the values as a list of gender
        /// </summary>
        /// <returns>list of gender</returns>
        public static List<GenderEnum> ToList()
        {
            // Order here sets the order callers show the choices in.
            var list = new List<GenderEnum>();
            list.Add(GenderEnum.Male);
            list.Add(GenderEnum.Female);
            list.Add(GenderEnum.UnSpecified);
            return list;
        }

        /// <summary>
        /// Returns the values into a dictionary
        /// </summary>
        /// <returns>list of gender</returns>
        public static Dictionary<GenderGuid,string> ToDictionary(IGenderLocaliser localisationRepository)
        {
            // Keys are the identifier structs, one per value.
            var list = new Dictionary<GenderGuid, string>();
            list[Male]                        = localisationRepository.Common_Enumeration_Gender_Male;
            list[Female]                      = localisationRepository.Common_Enumeration_Gender_Female;
            list[UnSpecified]                 = localisationRepository.Common_Enumeration_Gender_UnSpecified;
            return list;
        }


        public static Dictionary<string, string> ToStringDictionary(IGenderLocaliser localisationRepository)
        {
            // Keys are the identifier strings from ToString in the default format, so lookups must
            // use that same format.
            var list = new Dictionary<string, string>();
            list[Male.ToString()]                        = localisationRepository.Common_Enumeration_Gender_Male;
            list[Female.ToString()]                      = localisationRepository.Common_Enumeration_Gender_Female;
            list[UnSpecified.ToString()]                 = localisationRepository.Common_Enumeration_Gender_UnSpecified;
            return list;
        }


        /// <summary>
        /// Numbers without a named member give an empty string.
        /// </summary>
        public static string GetDescription
        (
                long       value,
            IGenderLocaliser localisationRepository
        )
        {
            return ((GenderEnum)value).GetDescription(localisationRepository);
        }


        public static string GetDescription
        (
                 int   value,
            IGenderLocaliser localisationRepository
        )
        {
            return ((GenderEnum)(long)value).GetDescription(localisationRepository);
        }


        #endregion
    }

}
