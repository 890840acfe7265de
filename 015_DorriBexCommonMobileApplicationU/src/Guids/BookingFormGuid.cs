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
	/// BookingFormGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<BookingFormGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<BookingFormGuid>))]
	public struct BookingFormGuid : IGuidTyped, IEquatable<BookingFormGuid>
	{
		/// <summary>
		/// default(BookingFormGuid) compares equal to this, since its Guid defaults to Guid.Empty.
		/// </summary>
		public static readonly BookingFormGuid Empty = new BookingFormGuid(Guid.Empty);

		private Guid _guid;
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static BookingFormGuid NewGuid()
		{
			return new BookingFormGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public BookingFormGuid(Guid guid)
		{
			// Stores any Guid, including Guid.Empty.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public BookingFormGuid(string guidString)
		{
			// Throws ArgumentNullException for null and FormatException for malformed text.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator BookingFormGuid(string guidString)
		{
			return new BookingFormGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(BookingFormGuid value1, BookingFormGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(BookingFormGuid value1, BookingFormGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static BookingFormGuid FromShortId(string shortId)
		{
			// Decodes with the same shared extension that ToShortId uses, so the value
			// round-trips.
			return new BookingFormGuid(shortId.FromShortId());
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
		public static bool IsEmpty(BookingFormGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(BookingFormGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Value equality. Boxed Guids with the same value match, and other wrapper types do not.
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

			// Consistent with GetHashCode, which returns the raw Guid's hash.
			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// A BookingGuid or FormGuid with the same value is still unequal to a BookingFormGuid.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((BookingFormGuid) obj);
		}

		/// <summary>
		/// Uses only _guid, so equal values always hash alike.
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
			// "D" format, for example 36 characters with hyphens.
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
		public static BookingFormGuid Parse(string input)
		{
			return new BookingFormGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static BookingFormGuid ParseExact(string input, string format)
		{
			return new BookingFormGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out BookingFormGuid result)
		{
			// Empty on failure. An all-zero input also parses to Empty, so only the bool shows
			// success.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new BookingFormGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out BookingFormGuid result)
		{
			// The format must be a standard Guid specifier, otherwise this returns false.
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new BookingFormGuid(guidResult);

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
		public static BookingFormGuid? NullIfEmpty(BookingFormGuid? value)
		{
			// Normalises both null and Empty to null, so callers check only HasValue.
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
		public static BookingFormGuid? NullIfEmpty(BookingFormGuid value)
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
		public BookingFormGuid? NullIfEmpty()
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
	/// BookingFormGuidExtensions
	/// </summary>
	public static class BookingFormGuidExtensions
    {
        #region NullIfEmpty methods

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static BookingFormGuid? NullIfEmpty(this BookingFormGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == BookingFormGuid.Empty)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <returns></returns>
        public static BookingFormGuid? NullIfEmpty(this BookingFormGuid value)
        {
            if (value == BookingFormGuid.Empty)
            {
                return null;
            }

            return value;
        }

        #endregion NullIfEmpty methods
    }
	#endregion Extensions
}
