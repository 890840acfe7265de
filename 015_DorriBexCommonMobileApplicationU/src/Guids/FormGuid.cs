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
	/// FormGuid
	/// </summary>
	[TypeConverter(typeof(GuidTypedTypeConverter<FormGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<FormGuid>))]
	public struct FormGuid : IGuidTyped, IEquatable<FormGuid>
	{
		/// <summary>
		/// Also equal to default(FormGuid), because an unset Guid field is Guid.Empty, so a zeroed
		/// struct counts as empty.
		/// </summary>
		public static readonly FormGuid Empty = new FormGuid(Guid.Empty);

		private Guid _guid;

		/// <summary>
		/// Permit, booking and form identifiers share one Guid value, so this conversion and the
		/// three below never change the value. A PermitGuid can become a BookingGuid by passing
		/// through FormGuid.
		/// </summary>
		public static implicit operator FormGuid(PermitGuid guid)
		{
			return new FormGuid(guid.ToGuid());
		}

		public static implicit operator FormGuid(BookingGuid guid)
		{
			return new FormGuid(guid.ToGuid());
		}

		public static implicit operator PermitGuid(FormGuid guid)
		{
			return new PermitGuid(guid.ToGuid());
		}

		public static implicit operator BookingGuid(FormGuid guid)
		{
			return new BookingGuid(guid.ToGuid());
		}
		
		/// <summary>
		/// NewGuid
		/// </summary>
		/// <returns></returns>
		public static FormGuid NewGuid()
		{
			return new FormGuid(Guid.NewGuid());
		}

		/// <summary>
		/// Guid constructor (Guid)
		/// </summary>
		/// <param name="guid"></param>
		public FormGuid(Guid guid)
		{
			// Any Guid is accepted, including Guid.Empty. Use IsEmpty to tell an unset value from
			// a real one.
			_guid = guid;
		}

		/// <summary>
		/// Guid constructor (string)
		/// </summary>
		/// <param name="guidString"></param>
		public FormGuid(string guidString)
		{
			// Throws on null or malformed text instead of falling back to Empty. Use TryParse when
			// the input is not known to be valid.
			_guid = Guid.Parse(guidString);
		}

		/// <summary>
		/// Add custom string to Guid conversion.
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		public static implicit operator FormGuid(string guidString)
		{
			return new FormGuid(guidString);
		}
		
		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator ==(FormGuid value1, FormGuid value2)
		{
			return value1._guid == value2._guid;
		}

		/// <summary>
		/// Not equal
		/// </summary>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <returns></returns>
		public static bool operator !=(FormGuid value1, FormGuid value2)
		{
			return value1._guid != value2._guid;
		}

		/// <summary>
		/// Guid from shortId
		/// </summary>
		/// <param name="shortId"></param>
		/// <returns></returns>
		public static FormGuid FromShortId(string shortId)
		{
			// Decoding depends on the shared short-ID extension. Output from ToShortId of any
			// wrapper type decodes here with the same Guid value.
			return new FormGuid(shortId.FromShortId());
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
		public static bool IsEmpty(FormGuid guid)
		{
			return guid._guid == Guid.Empty;
		}

		public bool Equals(FormGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// Compares by value. The boxed-self check is a shortcut and is not needed for correctness.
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

			// A boxed raw Guid with the same value counts as equal. GetHashCode returns the Guid's
			// hash, so the two hash alike.
			if (obj is Guid)
			{
				Guid right = (Guid) obj;

				return _guid == right;
			}

			// Other wrapper types, such as PermitGuid, are unequal here even with the same Guid.
			// Convert first to compare them.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((FormGuid) obj);
		}

		/// <summary>
		/// Must stay in step with Equals. Equal values always give equal hashes because both use
		/// only _guid.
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
			// Uses the default "D" format, for example 36 lowercase characters with hyphens.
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
		public static FormGuid Parse(string input)
		{
			return new FormGuid(Guid.Parse(input));
		}

		/// <inheritdoc />
		public static FormGuid ParseExact(string input, string format)
		{
			return new FormGuid(Guid.ParseExact(input, format));
		}

		/// <inheritdoc />
		public static bool TryParse(string input, out FormGuid result)
		{
			// On failure the result is Empty. An all-zero input also parses to Empty, so rely on
			// the returned bool, not on the value.
			if (Guid.TryParse(input, out Guid guidResult))
			{
				result = new FormGuid(guidResult);

				return true;
			}

			result = Empty;

			return false;
		}

		/// <inheritdoc />
		public static bool TryParseExact(string input, string format, out FormGuid result)
		{
			if (Guid.TryParseExact(input, format, out Guid guidResult))
			{
				result = new FormGuid(guidResult);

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
		public static FormGuid? NullIfEmpty(FormGuid? value)
		{
			// Both a missing value and an empty one come back as null, so callers need only test
			// HasValue.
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
		public static FormGuid? NullIfEmpty(FormGuid value)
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
		public FormGuid? NullIfEmpty()
		{
			if (_guid == Guid.Empty)
			{
				return null;
			}

			return this;
		}

		#endregion NullIfEmpty methods
	}
}
