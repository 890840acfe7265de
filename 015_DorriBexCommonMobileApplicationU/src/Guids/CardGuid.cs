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
	/// CardGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<CardGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<CardGuid>))]
	public struct CardGuid : IGuidTyped, IEquatable<CardGuid>
	{
		/// <summary>
		/// default(CardGuid) equals this, because the Guid field defaults to Guid.Empty.
		/// </summary>
		public static readonly CardGuid Empty = new CardGuid(Guid.Empty);

		private Guid _guid;
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static CardGuid NewGuid()
		{
			return new CardGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public CardGuid(Guid guid)
		{
			// Any Guid is stored, including Guid.Empty, which means no card.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public CardGuid(string guidString)
		{
			// Throws on null or malformed text. It never falls back to Empty.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator CardGuid(string guidString)
		{
			return new CardGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(CardGuid value1, CardGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(CardGuid value1, CardGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static CardGuid FromShortId(string shortId)
		{
			// Uses the shared extension, the mirror of ToShortId, so round trips keep the value.
			return new CardGuid(shortId.FromShortId());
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
		public static bool IsEmpty(CardGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(CardGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Value equality. A boxed raw Guid with the same value also matches.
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

			// Agrees with GetHashCode, which returns the raw Guid's hash.
			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// Other wrapper types with the same value are never equal to a CardGuid.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((CardGuid) obj);
		}

		/// <summary>
		/// Uses only _guid, matching Equals, so CardGuid is safe to use as a key.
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
			// "D" format, for example 32 hex digits in five hyphen-separated groups.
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
		public static CardGuid Parse(string input)
		{
			return new CardGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static CardGuid ParseExact(string input, string format)
		{
			return new CardGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out CardGuid result)
		{
			// Result is Empty on failure and also for an all-zero input, so read the bool.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new CardGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out CardGuid result)
		{
			// Only standard single-letter formats parse. Any other format returns false.
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new CardGuid(guidResult);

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
		public static CardGuid? NullIfEmpty(CardGuid? value)
		{
			// Both a missing value and Empty become null.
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
		public static CardGuid? NullIfEmpty(CardGuid value)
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
		public CardGuid? NullIfEmpty()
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
	/// CardGuidExtensions
	/// </summary>
	public static class CardGuidExtensions
    {
        #region NullIfEmpty methods

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static CardGuid? NullIfEmpty(this CardGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == CardGuid.Empty)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <returns></returns>
        public static CardGuid? NullIfEmpty(this CardGuid value)
        {
            if (value == CardGuid.Empty)
            {
                return null;
            }

            return value;
        }

        #endregion NullIfEmpty methods
    }
	#endregion Extensions
}
