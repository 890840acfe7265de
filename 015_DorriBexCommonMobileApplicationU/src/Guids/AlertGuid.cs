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
	/// AlertGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<AlertGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<AlertGuid>))]
	public struct AlertGuid : IGuidTyped, IEquatable<AlertGuid>
	{
		/// <summary>
		/// default(AlertGuid) equals this value, since the wrapped Guid starts as Guid.Empty.
		/// </summary>
		public static readonly AlertGuid Empty = new AlertGuid(Guid.Empty);

		private Guid _guid;
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static AlertGuid NewGuid()
		{
			return new AlertGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public AlertGuid(Guid guid)
		{
			// Guid.Empty is stored as is. Emptiness is only detected later by IsEmpty or
			// NullIfEmpty.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public AlertGuid(string guidString)
		{
			// Throws ArgumentNullException on null and FormatException on bad text. It never
			// yields Empty on failure.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator AlertGuid(string guidString)
		{
			return new AlertGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(AlertGuid value1, AlertGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(AlertGuid value1, AlertGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static AlertGuid FromShortId(string shortId)
		{
			// Depends on the shared extension to decode the output of ToShortId back to the same
			// Guid.
			return new AlertGuid(shortId.FromShortId());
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
		public static bool IsEmpty(AlertGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(AlertGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Value equality. A boxed Guid with the same value also matches, while other wrapper types
		/// never match.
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

			// Keeps equality with raw Guids consistent with GetHashCode, which returns the Guid's
			// own hash.
			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// Blocks matches with other Guid wrappers that hold the same value.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((AlertGuid) obj);
		}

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
			// Default "D" format, which gives 32 hex digits with four hyphens.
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
		public static AlertGuid Parse(string input)
		{
			return new AlertGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static AlertGuid ParseExact(string input, string format)
		{
			return new AlertGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out AlertGuid result)
		{
			// Result is Empty on failure. A parsed all-zero Guid is also Empty, so the bool is the
			// only success signal.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new AlertGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out AlertGuid result)
		{
			// The format must be one of the single-letter Guid formats, such as "N" or "D". Any
			// other format makes parsing fail.
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new AlertGuid(guidResult);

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
		public static AlertGuid? NullIfEmpty(AlertGuid? value)
		{
			// Null in gives null out, and Empty in gives null out. Any other value passes through
			// unchanged.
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
		public static AlertGuid? NullIfEmpty(AlertGuid value)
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
		public AlertGuid? NullIfEmpty()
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
	/// AlertGuidExtensions
	/// </summary>
	public static class AlertGuidExtensions
    {
        #region NullIfEmpty methods

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static AlertGuid? NullIfEmpty(this AlertGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == AlertGuid.Empty)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <returns></returns>
        public static AlertGuid? NullIfEmpty(this AlertGuid value)
        {
            if (value == AlertGuid.Empty)
            {
                return null;
            }

            return value;
        }

        #endregion NullIfEmpty methods
    }
	#endregion Extensions
}
