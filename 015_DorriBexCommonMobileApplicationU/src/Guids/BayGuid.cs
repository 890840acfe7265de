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
	/// BayGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<BayGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<BayGuid>))]
	public struct BayGuid : IGuidTyped, IEquatable<BayGuid>
	{
		/// <summary>
		/// Equals default(BayGuid), because an unset struct holds Guid.Empty.
		/// </summary>
		public static readonly BayGuid Empty = new BayGuid(Guid.Empty);

		private Guid _guid;
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static BayGuid NewGuid()
		{
			return new BayGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public BayGuid(Guid guid)
		{
			// Guid.Empty is accepted here and treated as no bay by IsEmpty and NullIfEmpty.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public BayGuid(string guidString)
		{
			// Throws on null or malformed input. No fallback to Empty.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator BayGuid(string guidString)
		{
			return new BayGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(BayGuid value1, BayGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(BayGuid value1, BayGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static BayGuid FromShortId(string shortId)
		{
			// Round trip: FromShortId(x.ToShortId()) gives back x, as long as the shared extension
			// pair stays symmetric.
			return new BayGuid(shortId.FromShortId());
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
		public static bool IsEmpty(BayGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(BayGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Compares values. A boxed Guid with the same value counts as equal, and another wrapper
		/// type does not.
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

			// A raw Guid matches on value. The hash is the Guid's own, so both hash the same.
			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// PermitGuid, FormGuid and similar types with the same value are still unequal here.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((BayGuid) obj);
		}

		/// <summary>
		/// Derived only from _guid, so it agrees with every Equals overload.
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
			// Default "D" format: 8-4-4-4-12 hex digits with hyphens.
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
		public static BayGuid Parse(string input)
		{
			return new BayGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static BayGuid ParseExact(string input, string format)
		{
			return new BayGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out BayGuid result)
		{
			// Failure yields Empty, which a successful all-zero parse also yields. Trust the bool.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new BayGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out BayGuid result)
		{
			// Only the standard Guid format letters are accepted. Any other format string returns
			// false.
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new BayGuid(guidResult);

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
		public static BayGuid? NullIfEmpty(BayGuid? value)
		{
			// HasValue false or an empty value both give null. Only a real bay id survives.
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
		public static BayGuid? NullIfEmpty(BayGuid value)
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
		public BayGuid? NullIfEmpty()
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
	/// BayGuidExtensions
	/// </summary>
	public static class BayGuidExtensions
    {
        #region NullIfEmpty methods

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static BayGuid? NullIfEmpty(this BayGuid? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value == BayGuid.Empty)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Return null if the value is empty
        /// </summary>
        /// <returns></returns>
        public static BayGuid? NullIfEmpty(this BayGuid value)
        {
            if (value == BayGuid.Empty)
            {
                return null;
            }

            return value;
        }

        #endregion NullIfEmpty methods
    }
	#endregion Extensions
}
