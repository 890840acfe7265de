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
	/// BookingGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<BookingGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<BookingGuid>))]
	public struct BookingGuid : IGuidTyped, IEquatable<BookingGuid>
	{
		/// <summary>
		/// Equal to default(BookingGuid), since the wrapped Guid starts as Guid.Empty.
		/// </summary>
		public static readonly BookingGuid Empty = new BookingGuid(Guid.Empty);

		private Guid _guid;
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static BookingGuid NewGuid()
		{
			return new BookingGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public BookingGuid(Guid guid)
		{
			// Guid.Empty is allowed and marks an unset booking.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public BookingGuid(string guidString)
		{
			// Strict parse. It throws on null or bad text rather than returning Empty.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator BookingGuid(string guidString)
		{
			return new BookingGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(BookingGuid value1, BookingGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(BookingGuid value1, BookingGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static BookingGuid FromShortId(string shortId)
		{
			// Inverse of ToShortId through the shared extension, so the same Guid comes back.
			return new BookingGuid(shortId.FromShortId());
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
		public static bool IsEmpty(BookingGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(BookingGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Compares the wrapped value. A boxed raw Guid matches, while a FormGuid with the same
		/// value does not.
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

			// Raw Guid equality agrees with the hash, which is the Guid's own hash.
			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// Convert a FormGuid to BookingGuid first if the two should compare equal.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((BookingGuid) obj);
		}

		/// <summary>
		/// Derived from _guid alone, in step with Equals.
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
			// Default "D" format: lowercase, hyphenated, 36 characters.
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
		public static BookingGuid Parse(string input)
		{
			return new BookingGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static BookingGuid ParseExact(string input, string format)
		{
			return new BookingGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out BookingGuid result)
		{
			// Failure leaves Empty, which is also a valid all-zero result, so the bool must be
			// checked.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new BookingGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out BookingGuid result)
		{
			// Accepts only the single-letter Guid formats. Others make this return false.
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new BookingGuid(guidResult);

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
		public static BookingGuid? NullIfEmpty(BookingGuid? value)
		{
			// null in gives null, Empty in gives null, and any other value is returned unchanged.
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
		public static BookingGuid? NullIfEmpty(BookingGuid value)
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
		public BookingGuid? NullIfEmpty()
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
	/// BookingGuidExtensions
	/// </summary>
	public static class BookingGuidExtensions
    {
        #region NullIfEmpty methods

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static BookingGuid? NullIfEmpty(this BookingGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == BookingGuid.Empty)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <returns></returns>
        public static BookingGuid? NullIfEmpty(this BookingGuid value)
        {
            if (value == BookingGuid.Empty)
            {
                return null;
            }

            return value;
        }

        #endregion NullIfEmpty methods
    }
	#endregion Extensions
}
