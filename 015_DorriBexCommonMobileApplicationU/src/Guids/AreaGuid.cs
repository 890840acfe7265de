using System;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Guids
{
	/// <summary>
	/// AreaGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<AreaGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<AreaGuid>))]
	public struct AreaGuid : IGuidTyped, IEquatable<AreaGuid>
	{
		/// <summary>
		/// Same value as default(AreaGuid). An uninitialised field or array slot is therefore
		/// empty.
		/// </summary>
		public static readonly AreaGuid Empty = new AreaGuid(Guid.Empty);

		private Guid _guid;
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static AreaGuid NewGuid()
		{
			return new AreaGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public AreaGuid(Guid guid)
		{
			// No validation. Guid.Empty is allowed and means no area.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public AreaGuid(string guidString)
		{
			// Strict parse: null or malformed text throws, unlike TryParse, which returns Empty.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator AreaGuid(string guidString)
		{
			return new AreaGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(AreaGuid value1, AreaGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(AreaGuid value1, AreaGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static AreaGuid FromShortId(string shortId)
		{
			// Inverse of ToShortId. Both rely on the same shared extension so that round trips
			// keep the value.
			return new AreaGuid(shortId.FromShortId());
		}

		/// <summary>
		/// Returns True if the guid is empty
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			return _guid == Guid.Empty;
		}

		/// <summary>
		/// Returns True if the guid is empty
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		public static bool IsEmpty(AreaGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(AreaGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Equality is by the wrapped Guid only. A boxed raw Guid with the same value also matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// A different wrapper type is never equal, even with the same Guid.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((AreaGuid) obj);
		}

		/// <summary>
		/// Matches Equals, since both use only _guid, so AreaGuid works as a dictionary key.
		/// </summary>
		public override int GetHashCode()
		{
			return _guid.GetHashCode();
		}

		/// <inheritdoc />
		public bool Bind(string value)
		{
			if (Guid.TryParse(value, out Guid guid))
			{
				_guid = guid;

				return true;
			}

			return false;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			// "D" format, for example 36 characters, lowercase, hyphenated.
			return _guid.ToString();
		}

		/// <inheritdoc />
		public string ToString(string format)
		{
			return _guid.ToString(format);
		}

		/// <summary>
		/// ToGuid
		/// </summary>
		/// <returns></returns>
		public Guid ToGuid()
		{
			return _guid;
		}

		/// <summary>
		/// Convert the value into a short URL safe string
		/// </summary>
		/// <returns></returns>
		public string ToShortId()
		{
			return _guid.ToShortId();
		}

		/// <inheritdoc />
		public static AreaGuid Parse(string input)
		{
			return new AreaGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static AreaGuid ParseExact(string input, string format)
		{
			return new AreaGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out AreaGuid result)
		{
			// Empty is returned on failure and also for an all-zero input, so check the bool.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new AreaGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out AreaGuid result)
		{
			// Only the standard single-letter formats are accepted. An unknown format makes this
			// return false.
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new AreaGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		#region NullIfEmpty methods

		/// <summary>
		/// Return null if the value is empty
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static AreaGuid? NullIfEmpty(AreaGuid? value)
		{
			// A missing value and an empty value are both mapped to null.
			if (!value.HasValue)
			{
				return null;
			}

			if (value.Value == Empty)
			{
				return null;
			}

			return value;
		}

		/// <summary>
		/// Return null if the value is empty
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static AreaGuid? NullIfEmpty(AreaGuid value)
		{
			if (value == Empty)
			{
				return null;
			}

			return value;
		}

		/// <summary>
		/// Return null if the value is empty
		/// </summary>
		/// <returns></returns>
		public AreaGuid? NullIfEmpty()
		{
			if (_guid == Guid.Empty)
			{
				return null;
			}

			return this;
		}

		#endregion NullIfEmpty methods
	}

	#region Extensions
	/// <summary>
	/// AreaGuidExtensions
	/// </summary>
	public static class AreaGuidExtensions
    {
        #region NullIfEmpty methods

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static AreaGuid? NullIfEmpty(this AreaGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == AreaGuid.Empty)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <returns></returns>
        public static AreaGuid? NullIfEmpty(this AreaGuid value)
        {
            if (value == AreaGuid.Empty)
            {
                return null;
            }

            return value;
        }

        #endregion NullIfEmpty methods
    }
	#endregion Extensions
}
