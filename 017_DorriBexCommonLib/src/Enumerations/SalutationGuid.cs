/*
 * Wraps a Guid as a typed salutation value, pairing each SalutationEnum member with one fixed
 * Guid. A value can then convert between Guid, enum, long or int, short id and text. The private
 * Map overloads hold that pairing, and the constructors, ToEnum and the implicit conversions go
 * through them. Equality and hashing look only at the stored Guid. A Guid outside the pairing is
 * kept as given but reads as Unknown wherever it becomes the enum. SalutationExtensions supplies
 * the enum-to-struct direction and the localised descriptions.
 */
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
	[TypeConverter(typeof(GuidTypedTypeConverter<SalutationGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<SalutationGuid>))]
	public struct SalutationGuid : IGuidTyped
	{
		/// <summary>
		/// The only instance state. It is left writable because Bind replaces it in place.
		/// </summary>
		private Guid _guid;
		/// <summary>
		/// Filled by the static constructor and exposed only as a copy through Guids.
		/// </summary>
		private static List<SalutationGuid> _guids = new List<SalutationGuid>();
		/// <summary>
		/// These Guid fields must stay above the public statics. Static field initialisers run in
		/// declaration order, and each public static calls Map, which reads these fields. Declared
		/// later, they would still be unset when Map read them.
		/// </summary>
		private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");
		private static readonly Guid _guid_Mr = new Guid("843147F2-906E-4045-91E3-F791FA9703BF");
		private static readonly Guid _guid_Mrs = new Guid("3B6E478A-1166-485E-9460-8CBFE9D1DFD8");
		private static readonly Guid _guid_Miss = new Guid("E7D532D8-A46D-4A8F-B14B-4BC7E368FF34");
		private static readonly Guid _guid_Ms = new Guid("6C476927-FD75-45F9-97D8-41EC907B2DD3");
		private static readonly Guid _guid_Doctor = new Guid("A30EABC0-35EB-487C-A0AE-A91AEBEA4882");
		private static readonly Guid _guid_Judge = new Guid("4B26AE02-6A52-495A-ACA6-F32EF7EF2D54");
		private static readonly Guid _guid_Priest = new Guid("6DB05039-726E-4F76-8FD6-6B5C08F58065");
		/// <summary>
		/// Canonical instances, one per member, built through the enum constructor. Parse, ToGuid
		/// and GetDescription compare against or return these.
		/// </summary>
		public static readonly SalutationGuid Unknown = new SalutationGuid(SalutationEnum.Unknown);
		public static readonly SalutationGuid Mr = new SalutationGuid(SalutationEnum.Mr);
		public static readonly SalutationGuid Mrs = new SalutationGuid(SalutationEnum.Mrs);
		public static readonly SalutationGuid Miss = new SalutationGuid(SalutationEnum.Miss);
		public static readonly SalutationGuid Ms = new SalutationGuid(SalutationEnum.Ms);
		public static readonly SalutationGuid Doctor = new SalutationGuid(SalutationEnum.Doctor);
		public static readonly SalutationGuid Judge = new SalutationGuid(SalutationEnum.Judge);
		public static readonly SalutationGuid Priest = new SalutationGuid(SalutationEnum.Priest);

		/// <summary>
		/// Runs after every field initialiser, so the instances already exist. It adds all members
		/// except Unknown, in enum order.
		/// </summary>
		static SalutationGuid()
		{

			_guids.Add(Mr);
			_guids.Add(Mrs);
			_guids.Add(Miss);
			_guids.Add(Ms);
			_guids.Add(Doctor);
			_guids.Add(Judge);
			_guids.Add(Priest);
		}

		/// <summary>
		/// Stores the Guid as given, without checking the pairing. For example, a fresh
		/// Guid.NewGuid() yields a value equal to no static member, and its ToEnum() is Unknown.
		/// </summary>
		public SalutationGuid(Guid guid)
		{
			_guid = guid;
		}

		/// <summary>
		/// An out-of-range value such as (SalutationEnum)9 falls through Map to the Guid for
		/// Unknown.
		/// </summary>
		public SalutationGuid(SalutationEnum enumValue)
		{
			_guid = Map(enumValue);
		}


		/// <summary>
		/// Goes through Parse, so it never throws; text that matches nothing, including null,
		/// becomes Unknown.
		/// </summary>
		public SalutationGuid(string stringValue)
		{
			_guid = SalutationGuid.Parse(stringValue).ToGuid();
		}

		/// <summary>
		/// Decoding is left to GuidExtensions.FromShortId. The result is stored unchecked, as with
		/// the Guid constructor.
		/// </summary>
		public static SalutationGuid FromShortId(string shortId)
		{
			return new SalutationGuid(GuidExtensions.FromShortId(shortId));
		}

		/// <summary>
		/// Mr is Male; Mrs, Miss and Ms are Female; Unknown, Doctor, Judge, Priest and any unnamed
		/// value are UnSpecified.
		/// </summary>
		public static GenderEnum GetGender(SalutationEnum salutation)
		{
			if (salutation == SalutationEnum.Mr)
				return GenderEnum.Male;

			if (salutation == SalutationEnum.Mrs ||
				salutation == SalutationEnum.Miss ||
				salutation == SalutationEnum.Ms)
				return GenderEnum.Female;

			return GenderEnum.UnSpecified;
		}

		/// <summary>
		/// Casts without a range check, so 42 gives UnSpecified.
		/// </summary>
		public static GenderEnum GetGender(long salutationId)
		{
			return GetGender((SalutationEnum)salutationId);
		}

		/// <summary>
		/// Goes through ToEnum, so a Guid outside the pairing gives UnSpecified.
		/// </summary>
		public static GenderEnum GetGender(SalutationGuid salutationGuid)
		{
			return GetGender(salutationGuid.ToEnum());
		}

		/// <summary>
		/// Lets any string be assigned directly under Parse's rules: "mrs" becomes Mrs, and
		/// unmatched text becomes Unknown.
		/// </summary>
		public static implicit operator SalutationGuid(string guidString)
		{
			return new SalutationGuid(guidString);
		}

		/// <summary>
		/// A null input stays null instead of becoming Unknown.
		/// </summary>
		public static implicit operator Nullable<SalutationEnum>(Nullable<SalutationGuid> salutationGuid)
		{
			if (!salutationGuid.HasValue)
                return null;
            
			return Map(salutationGuid.Value._guid);
		}

		/// <summary>
		/// A Guid outside the pairing converts to SalutationEnum.Unknown.
		/// </summary>
		public static implicit operator SalutationEnum(SalutationGuid salutationGuid)
		{
			return Map(salutationGuid._guid);
		}

		/// <summary>
		/// Compares only the stored Guids, so two instances made from the same Guid by different
		/// routes are equal.
		/// </summary>
		public static bool operator ==(SalutationGuid value1, SalutationGuid value2)
		{
			return value1._guid == value2._guid;
		}

		public static bool operator !=(SalutationGuid value1, SalutationGuid value2)
		{
			return value1._guid != value2._guid;
		}

		public bool Equals(SalutationGuid other)
		{
			return _guid.Equals(other._guid);
		}

		/// <summary>
		/// A boxed Guid with the same value also counts as equal; any other type, and null, is
		/// unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
                return false;

			if (obj is Guid)
			{
				var guid = (Guid)obj;
				return guid == _guid;
			}

			if (obj.GetType() != GetType())
                return false;

            return Equals((SalutationGuid)obj);
		}

		/// <summary>
		/// Hashes the stored Guid, matching Equals; the ToDictionary keys depend on this.
		/// </summary>
		public override int GetHashCode()
		{
			return _guid.GetHashCode();
		}

        /// <summary>
        /// Accepts only Guid text, not the numbers or names that Parse takes; on failure the stored
        /// value stays as it was. Because this is a struct method, it changes only the copy it is
        /// called on, so calling it on a readonly field or a property result loses the change.
        /// </summary>
        public bool Bind(string value)
        {
            if (Guid.TryParse(value, out var parsedValue))
            {
                _guid = parsedValue;
                return true;
            }

            return false;
        }

		/// <summary>
		/// Uses the default Guid format, lowercase with hyphens; the ToStringDictionary keys are
		/// built with it.
		/// </summary>
		public override string ToString()
		{
			return _guid.ToString();
		}

		/// <summary>
		/// Passes the format to Guid.ToString, for example "N" for 32 digits without hyphens.
		/// </summary>
		public string ToString(string format)
		{
			return _guid.ToString(format);
		}

		public Guid ToGuid()
		{
			return _guid;
		}

		/// <summary>
		/// Derived from ToEnum, so a Guid outside the pairing gives 0. The nullable result always
		/// holds a value.
		/// </summary>
		public Nullable<Int64> ToLong()
		{
			return (long)ToEnum();
		}

		/// <summary>
		/// Narrows through long; the members 0 to 7 fit in an int.
		/// </summary>
		public Int32 ToInt()
		{
			return (int)(long)ToEnum();
		}

		public SalutationEnum ToEnum()
		{
			return Map(_guid);
		}

		/// <summary>
		/// Unlike Parse, this throws FormatException on bad input. It stores the parsed Guid
		/// without checking the pairing.
		/// </summary>
		public static SalutationGuid ParseExact(string input, string format)
		{
			return new SalutationGuid(Guid.ParseExact(input, format));
		}

		/// <summary>
		/// Takes Guid text only, unlike Parse. TryParse("Mr") returns false with result Unknown,
		/// while a well-formed Guid outside the pairing returns true and keeps that Guid.
		/// </summary>
		public static bool TryParse(string input, out SalutationGuid result)
		{
			if (!Guid.TryParse(input, out var guid))
			{
				result = SalutationGuid.Unknown;
				return false;
			}

			result = new SalutationGuid(guid);

			return true;
		}

		/// <summary>
		/// Same rules as TryParse, with the format enforced by Guid.TryParseExact.
		/// </summary>
		public static bool TryParseExact(string input, string format, out SalutationGuid result)
		{
			if (!Guid.TryParseExact(input, format, out var guid))
			{
				result = SalutationGuid.Unknown;
				return false;
			}

			result = new SalutationGuid(guid);

			return true;
		}

		/// <summary>
		/// Maps through the enum, so 3 gives Miss and an out-of-range number gives Unknown.
		/// </summary>
		public static SalutationGuid ToGuid(Int64 value)
		{
			return ((SalutationEnum)value).ToGuid();
		}
		
		/// <summary>
		/// Widens to long, then uses the same mapping.
		/// </summary>
		public static SalutationGuid ToGuid(Int32 value)
		{
			return ((SalutationEnum)(long)value).ToGuid();
		}

		public string ToShortId()
		{
			return _guid.ToShortId();
		}
		
		/// <summary>
		/// Null stays null; other values map as in the non-nullable overload.
		/// </summary>
		public static Nullable<SalutationGuid> ToGuid(Nullable<Int64> value)
		{
			if (value == null)
				return null;
			
			return ((SalutationEnum)value).ToGuid();
		}
		
		public static Nullable<SalutationGuid> ToGuid(Nullable<Int32> value)
		{
			if (value == null)
				return null;
			
			return ((SalutationEnum)(long)value).ToGuid();
		}

		/// <summary>
		/// A plain cast with no range check: ToEnum(9) returns (SalutationEnum)9, whereas ToGuid(9)
		/// gives Unknown.
		/// </summary>
		public static SalutationEnum ToEnum(Int64 value)
		{
			return (SalutationEnum)value;
		}

		public static SalutationEnum ToEnum(Int32 value)
		{
			return (SalutationEnum)(Int64)value;
		}
		
		/// <summary>
		/// Null stays null; other values are cast unchecked.
		/// </summary>
		public static Nullable<SalutationEnum> ToEnum(Nullable<Int64> value)
		{
			if (value == null)
				return null;

			return (SalutationEnum)value;
		}
		
		public static Nullable<SalutationEnum> ToEnum(Nullable<Int32> value)
		{
			if (value == null)
				return null;

			return (SalutationEnum)(Int64)value;
		}

		/// <summary>
		/// Tries Guid text first, then an integer, then a case-insensitive member name, and never
		/// throws. For example, "3" gives Miss and "MRS" gives Mrs, while "Dr" or "42" give
		/// Unknown. A Guid outside the pairing also gives Unknown, whereas the Guid constructor
		/// would keep it. Each success returns one of the static instances.
		/// </summary>
		public static SalutationGuid Parse(string value)
		{
			if (Guid.TryParse(value, out var guid))
			{
				if (guid == Unknown.ToGuid()) return Unknown;
				if (guid == Mr.ToGuid()) return Mr;
				if (guid == Mrs.ToGuid()) return Mrs;
				if (guid == Miss.ToGuid()) return Miss;
				if (guid == Ms.ToGuid()) return Ms;
				if (guid == Doctor.ToGuid()) return Doctor;
				if (guid == Judge.ToGuid()) return Judge;
				if (guid == Priest.ToGuid()) return Priest;
				return Unknown;
			}

			if (long.TryParse(value, out var longValue))
			{
				if (longValue == 0) return Unknown;
				if (longValue == 1) return Mr;
				if (longValue == 2) return Mrs;
				if (longValue == 3) return Miss;
				if (longValue == 4) return Ms;
				if (longValue == 5) return Doctor;
				if (longValue == 6) return Judge;
				if (longValue == 7) return Priest;
				return Unknown;
			}

			// Names are matched whole and ordinally, ignoring case, so text with surrounding
			// spaces or an abbreviation falls through to Unknown.
			if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0) return Unknown;
			if (string.Compare(value, "Mr", StringComparison.OrdinalIgnoreCase) == 0) return Mr;
			if (string.Compare(value, "Mrs", StringComparison.OrdinalIgnoreCase) == 0) return Mrs;
			if (string.Compare(value, "Miss", StringComparison.OrdinalIgnoreCase) == 0) return Miss;
			if (string.Compare(value, "Ms", StringComparison.OrdinalIgnoreCase) == 0) return Ms;
			if (string.Compare(value, "Doctor", StringComparison.OrdinalIgnoreCase) == 0) return Doctor;
			if (string.Compare(value, "Judge", StringComparison.OrdinalIgnoreCase) == 0) return Judge;
			if (string.Compare(value, "Priest", StringComparison.OrdinalIgnoreCase) == 0) return Priest;
			
			return Unknown;
		}

		/// <summary>
		/// Checks each known Guid in turn; anything else, such as a random Guid, maps to Unknown.
		/// </summary>
		private static SalutationEnum Map(Guid guidValue)
		{
			if (guidValue == _guid_Unknown) return SalutationEnum.Unknown;
			if (guidValue == _guid_Mr) return SalutationEnum.Mr;
			if (guidValue == _guid_Mrs) return SalutationEnum.Mrs;
			if (guidValue == _guid_Miss) return SalutationEnum.Miss;
			if (guidValue == _guid_Ms) return SalutationEnum.Ms;
			if (guidValue == _guid_Doctor) return SalutationEnum.Doctor;
			if (guidValue == _guid_Judge) return SalutationEnum.Judge;
			if (guidValue == _guid_Priest) return SalutationEnum.Priest;
			return SalutationEnum.Unknown;
		}

		/// <summary>
		/// Out-of-range enum values fall back to the Guid for Unknown.
		/// </summary>
		private static Guid Map(SalutationEnum salutationEnum)
		{
			if (salutationEnum == SalutationEnum.Unknown) return _guid_Unknown;
			if (salutationEnum == SalutationEnum.Mr) return _guid_Mr;
			if (salutationEnum == SalutationEnum.Mrs) return _guid_Mrs;
			if (salutationEnum == SalutationEnum.Miss) return _guid_Miss;
			if (salutationEnum == SalutationEnum.Ms) return _guid_Ms;
			if (salutationEnum == SalutationEnum.Doctor) return _guid_Doctor;
			if (salutationEnum == SalutationEnum.Judge) return _guid_Judge;
			if (salutationEnum == SalutationEnum.Priest) return _guid_Priest;
			return _guid_Unknown;
		}

		/// <summary>
		/// Returns a fresh list on each call, leaving out Unknown, in the same order as Guids.
		/// </summary>
		public static List<SalutationEnum> ToList()
		{
			var salutations = new List<SalutationEnum>();

			salutations.Add(SalutationEnum.Mr);
			salutations.Add(SalutationEnum.Mrs);
			salutations.Add(SalutationEnum.Miss);
			salutations.Add(SalutationEnum.Ms);
			salutations.Add(SalutationEnum.Doctor);
			salutations.Add(SalutationEnum.Judge);
			salutations.Add(SalutationEnum.Priest);

			return salutations;
		}
		
		/// <summary>
		/// Keys are the static instances, and Unknown is left out. Entries are read from the
		/// localiser in enum order, so a null localiser fails on the first read with
		/// NullReferenceException.
		/// </summary>
		public static Dictionary<SalutationGuid, String> ToDictionary(ISalutationLocaliser localisationRepository)
		{
			var dictionary = new Dictionary<SalutationGuid, String>();
			
			dictionary[SalutationGuid.Mr] = localisationRepository.Common_Enumeration_Salutation_Mr;
			dictionary[SalutationGuid.Mrs] = localisationRepository.Common_Enumeration_Salutation_Mrs;
			dictionary[SalutationGuid.Miss] = localisationRepository.Common_Enumeration_Salutation_Miss;
			dictionary[SalutationGuid.Ms] = localisationRepository.Common_Enumeration_Salutation_Ms;
			dictionary[SalutationGuid.Doctor] = localisationRepository.Common_Enumeration_Salutation_Doctor;
			dictionary[SalutationGuid.Judge] = localisationRepository.Common_Enumeration_Salutation_Judge;
			dictionary[SalutationGuid.Priest] = localisationRepository.Common_Enumeration_Salutation_Priest;
			return dictionary;
		}
		
		/// <summary>
		/// Keys are lowercase hyphenated Guid strings from ToString. A lookup with an uppercase or
		/// unhyphenated form of the same Guid misses.
		/// </summary>
		public static Dictionary<String, String> ToStringDictionary(ISalutationLocaliser localisationRepository)
		{
			var dictionary = new Dictionary<String, String>();
			
			dictionary[SalutationGuid.Mr.ToString()] = localisationRepository.Common_Enumeration_Salutation_Mr;
			dictionary[SalutationGuid.Mrs.ToString()] = localisationRepository.Common_Enumeration_Salutation_Mrs;
			dictionary[SalutationGuid.Miss.ToString()] = localisationRepository.Common_Enumeration_Salutation_Miss;
			dictionary[SalutationGuid.Ms.ToString()] = localisationRepository.Common_Enumeration_Salutation_Ms;
			dictionary[SalutationGuid.Doctor.ToString()] = localisationRepository.Common_Enumeration_Salutation_Doctor;
			dictionary[SalutationGuid.Judge.ToString()] = localisationRepository.Common_Enumeration_Salutation_Judge;
			dictionary[SalutationGuid.Priest.ToString()] = localisationRepository.Common_Enumeration_Salutation_Priest;
			return dictionary;
		}

		/// <summary>
		/// Hands out a copy, so callers can change the list without affecting _guids.
		/// </summary>
		public static List<SalutationGuid> Guids
		{
			get
			{
				return new List<SalutationGuid>(_guids);
			}
		}
		
		/// <summary>
		/// Casts unchecked and uses the enum extension, so 9 gives an empty string while 0 gives
		/// the Unknown text.
		/// </summary>
		public static string GetDescription(Int64 value, ISalutationLocaliser localisationRepository)
		{
			return ((SalutationEnum)value).GetDescription(localisationRepository);
		}
		
		public static string GetDescription(Int32 value, ISalutationLocaliser localisationRepository)
		{
			return ((SalutationEnum)(long)value).GetDescription(localisationRepository);
		}
	}

	/// <summary>
	/// Extensions for the enum-to-struct direction and for localised descriptions of both the
	/// struct and the enum.
	/// </summary>
	public static class SalutationExtensions
	{
		/// <summary>
		/// Null gives an empty string, not the Unknown text.
		/// </summary>
		public static string GetDescription(this Nullable<SalutationGuid> guid, ISalutationLocaliser localisationRepository)
		{
			if (!guid.HasValue)
                return "";
            
			return guid.Value.GetDescription(localisationRepository);
		}

		/// <summary>
		/// Compares against each static instance, so a Guid outside the pairing gives an empty
		/// string. Passing its ToEnum() result instead would give the Unknown text.
		/// </summary>
		public static string GetDescription(this SalutationGuid guid, ISalutationLocaliser localisationRepository)
		{
			if (guid == SalutationGuid.Unknown)
				return localisationRepository.Common_Enumeration_Salutation_Unknown;

			if (guid == SalutationGuid.Mr)
				return localisationRepository.Common_Enumeration_Salutation_Mr;

			if (guid == SalutationGuid.Mrs)
				return localisationRepository.Common_Enumeration_Salutation_Mrs;

			if (guid == SalutationGuid.Miss)
				return localisationRepository.Common_Enumeration_Salutation_Miss;

			if (guid == SalutationGuid.Ms)
				return localisationRepository.Common_Enumeration_Salutation_Ms;

			if (guid == SalutationGuid.Doctor)
				return localisationRepository.Common_Enumeration_Salutation_Doctor;

			if (guid == SalutationGuid.Judge)
				return localisationRepository.Common_Enumeration_Salutation_Judge;

			if (guid == SalutationGuid.Priest)
				return localisationRepository.Common_Enumeration_Salutation_Priest;

			return "";
		}

		#region SalutationEnum

		public static string GetDescription(this Nullable<SalutationEnum> type, ISalutationLocaliser localisationRepository)
		{
			if (!type.HasValue)
                return "";
            
			return type.Value.GetDescription(localisationRepository);
		}

		/// <summary>
		/// Out-of-range values such as (SalutationEnum)9 give an empty string.
		/// </summary>
		public static string GetDescription(this SalutationEnum type, ISalutationLocaliser localisationRepository)
		{
			if (type == SalutationEnum.Unknown)
				return localisationRepository.Common_Enumeration_Salutation_Unknown;

			if (type == SalutationEnum.Mr)
				return localisationRepository.Common_Enumeration_Salutation_Mr;

			if (type == SalutationEnum.Mrs)
				return localisationRepository.Common_Enumeration_Salutation_Mrs;

			if (type == SalutationEnum.Miss)
				return localisationRepository.Common_Enumeration_Salutation_Miss;

			if (type == SalutationEnum.Ms)
				return localisationRepository.Common_Enumeration_Salutation_Ms;

			if (type == SalutationEnum.Doctor)
				return localisationRepository.Common_Enumeration_Salutation_Doctor;

			if (type == SalutationEnum.Judge)
				return localisationRepository.Common_Enumeration_Salutation_Judge;

			if (type == SalutationEnum.Priest)
				return localisationRepository.Common_Enumeration_Salutation_Priest;

			return "";
		}

		#endregion

		#region Guid

		/// <summary>
		/// Returns the static instances; the static ToGuid overloads use this, and out-of-range
		/// values give Unknown.
		/// </summary>
		public static SalutationGuid ToGuid (this SalutationEnum type)
		{
			if (type == SalutationEnum.Unknown)
				return SalutationGuid.Unknown;

			if (type == SalutationEnum.Mr)
				return SalutationGuid.Mr;

			if (type == SalutationEnum.Mrs)
				return SalutationGuid.Mrs;

			if (type == SalutationEnum.Miss)
				return SalutationGuid.Miss;

			if (type == SalutationEnum.Ms)
				return SalutationGuid.Ms;

			if (type == SalutationEnum.Doctor)
				return SalutationGuid.Doctor;

			if (type == SalutationEnum.Judge)
				return SalutationGuid.Judge;

			if (type == SalutationEnum.Priest)
				return SalutationGuid.Priest;

			return SalutationGuid.Unknown;
		}
		
		/// <summary>
		/// Null stays null.
		/// </summary>
		public static Nullable<SalutationGuid> ToGuid (this Nullable<SalutationEnum> type)
		{
			if (!type.HasValue)
				return null;
			
			return type.Value.ToGuid();
		}

		#endregion

	}

} // namespace
