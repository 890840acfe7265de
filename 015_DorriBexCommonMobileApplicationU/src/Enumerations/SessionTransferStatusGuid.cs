// ReSharper disable VirtualMemberCallInConstructor

#pragma warning disable 1591

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using DorriBex.CommonLib.Extensions;
    using DorriBex.CommonLib.Interfaces;
    using DorriBex.CommonLib.Serialization;
    using DorriBex.CommonLib.TypeConverters;


    using global::Newtonsoft.Json;

    /// <summary>
    /// Wraps a Guid as a typed identifier for a session transfer status, with the same shape as the
    /// mobile setting type. It has five named members, and New is the fallback for anything
    /// unrecognised. Conversion through the component model and Json.NET is handed to the common
    /// library's generic converters.
    /// </summary>
    [TypeConverter(typeof(GuidTypedTypeConverter<SessionTransferStatusGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<SessionTransferStatusGuid >))]
    public struct SessionTransferStatusGuid : IGuidTyped
    {
        /// <summary>
        /// This is the only instance state. Equality, hashing, formatting and enum mapping read it,
        /// and Bind is the only member apart from the constructors that writes it.
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// Registry filled by the static constructor. New is not added, so it holds four entries.
        /// </summary>
        private static List<SessionTransferStatusGuid> _guids = new List<SessionTransferStatusGuid>();

        /// <summary>
        /// Returns a fresh copy on each read, so callers cannot change the registry through it.
        /// </summary>
        public static List<SessionTransferStatusGuid> Guids => new List<SessionTransferStatusGuid>(_guids);

        /// <summary>
        /// These constants must stay above the public instances. Static fields initialise in text
        /// order, and each instance's constructor reads these fields through Map.
        /// </summary>
        private static readonly Guid _guid_New = new Guid("{00000000-0000-0000-0000-000000000000}");
        private static readonly Guid _guid_Approved = new Guid("{D82EE6D8-C335-4326-8A88-224801541F30}");
        private static readonly Guid _guid_Rejected = new Guid("{8B9F7708-04C5-4C7A-A297-42C9F5F22DCC}");
        private static readonly Guid _guid_Completed = new Guid("{DF48C094-2AEE-44A1-871D-EC6EF8E7E455}");
        private static readonly Guid _guid_PinMismatch = new Guid("{7B9A12C6-A8E6-4049-AED5-26942E56D2E0}");

        /// <summary>
        /// Each instance gets its Guid from Map on its enum value. A new status needs a constant,
        /// branches in both Map methods and in Parse, and entries in the lists and dictionaries.
        /// </summary>
        public static readonly SessionTransferStatusGuid New = new SessionTransferStatusGuid(SessionTransferStatusEnum.New);
        public static readonly SessionTransferStatusGuid Approved = new SessionTransferStatusGuid(SessionTransferStatusEnum.Approved);
        public static readonly SessionTransferStatusGuid Rejected = new SessionTransferStatusGuid(SessionTransferStatusEnum.Rejected);
        public static readonly SessionTransferStatusGuid Completed = new SessionTransferStatusGuid(SessionTransferStatusEnum.Completed);
        public static readonly SessionTransferStatusGuid PinMismatch = new SessionTransferStatusGuid(SessionTransferStatusEnum.PinMismatch);

        /// <summary>
        /// Adds Approved, Rejected, Completed and PinMismatch in that order and leaves New out.
        /// This matches ToList, ToDictionary and ToStringDictionary.
        /// </summary>
        static SessionTransferStatusGuid()
        {
            _guids.Add(Approved);
            _guids.Add(Rejected);
            _guids.Add(Completed);
            _guids.Add(PinMismatch);
        }

        /// <summary>
        /// Keeps any Guid as given. An unlisted one turns into New only when it is converted to the
        /// enum.
        /// </summary>
        public SessionTransferStatusGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// An enum value outside the five members maps to the New Guid through Map's final
        /// fallback.
        /// </summary>
        public SessionTransferStatusGuid(SessionTransferStatusEnum enumValue)
        {
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Goes through the lenient Parse, so unrecognised text, including null, becomes New
        /// instead of throwing.
        /// </summary>
        public SessionTransferStatusGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Passes the text to the common library's FromShortId extension and wraps its result
        /// through the matching constructor.
        /// </summary>
        public static SessionTransferStatusGuid FromShortId(string shortId)
        {
            return new SessionTransferStatusGuid(shortId.FromShortId());
        }

        /// <summary>
        /// Lets a string be assigned directly with Parse's rules; for example "pinmismatch" becomes
        /// PinMismatch.
        /// </summary>
        public static implicit operator SessionTransferStatusGuid(string guidString)
        {
            return new SessionTransferStatusGuid(guidString);
        }

        /// <summary>
        /// A null wrapper gives a null enum. Otherwise the Guid is mapped, so an unlisted Guid
        /// becomes New.
        /// </summary>
        public static implicit operator SessionTransferStatusEnum?(SessionTransferStatusGuid? sessionTransferStatusGuid)
        {
            return sessionTransferStatusGuid == null
                        ? null
                        : SessionTransferStatusGuid.Map(sessionTransferStatusGuid.Value._guid);
        }

        public static implicit operator SessionTransferStatusEnum(SessionTransferStatusGuid sessionTransferStatusGuid)
        {
            return SessionTransferStatusGuid.Map(sessionTransferStatusGuid._guid);
        }

        /// <summary>
        /// Compares only the wrapped Guids, however each instance was built.
        /// </summary>
        public static bool operator ==(SessionTransferStatusGuid value1, SessionTransferStatusGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(SessionTransferStatusGuid value1, SessionTransferStatusGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public bool Equals(SessionTransferStatusGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Accepts another instance or a boxed Guid. A Guid is compared directly against the
        /// wrapped value, and any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj is Guid)
            {
                var guid = (Guid)obj;
                return guid == _guid;
            }

            if (obj.GetType() != GetType())
                return false;

            return Equals((SessionTransferStatusGuid)obj);
        }

        /// <summary>
        /// Uses the Guid's hash so that it stays consistent with Equals for dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Replaces the Guid only when the text parses as a Guid; otherwise the old value stays and
        /// false is returned. Numbers and names are not accepted, and the change affects only this
        /// struct copy.
        /// </summary>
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

        public override string ToString()
        {
            return _guid.ToString();
        }

        public string ToString(string format)
        {
            return _guid.ToString(format);
        }

        public Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// Never returns null. An unlisted Guid maps to New first, so it yields New's number.
        /// </summary>
        public long? ToLong()
        {
            return (long)this.ToEnum();
        }

        /// <summary>
        /// Casts the enum to long first, then narrows the result to int.
        /// </summary>
        public int ToInt()
        {
            return (int)(long)this.ToEnum();
        }

        public SessionTransferStatusEnum ToEnum()
        {
            return Map(_guid);
        }

        /// <summary>
        /// Guid.ParseExact throws a FormatException on a mismatch. A parsed but unlisted Guid is
        /// kept unchanged.
        /// </summary>
        public static SessionTransferStatusGuid ParseExact(string input, string format)
        {
            return new SessionTransferStatusGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Any well-formed Guid succeeds, even an unlisted one. On malformed text the result is
        /// New, so callers must check the return value to tell a failure from a real New.
        /// </summary>
        public static bool TryParse(string input, out SessionTransferStatusGuid result)
        {
            Guid guid;

            if (Guid.TryParse(input, out guid))
            {
                result = new SessionTransferStatusGuid(guid);
                return true;
            }

            result = SessionTransferStatusGuid.New;
            return false;
        }

        /// <summary>
        /// Works like TryParse, but the text must match the given Guid format exactly.
        /// </summary>
        public static bool TryParseExact(string input, string format, out SessionTransferStatusGuid result)
        {
            Guid guid;

            if (Guid.TryParseExact(input, format, out guid))
            {
                result = new SessionTransferStatusGuid(guid);
                return true;
            }

            result = SessionTransferStatusGuid.New;
            return false;
        }

        /// <summary>
        /// Casts the number to the enum and hands it to SessionTransferStatusExtensions.ToGuid,
        /// which chooses the instance.
        /// </summary>
        public static SessionTransferStatusGuid ToGuid(long value)
        {
            return SessionTransferStatusExtensions.ToGuid((SessionTransferStatusEnum)value);
        }

        public static SessionTransferStatusGuid ToGuid(int value)
        {
            return SessionTransferStatusExtensions.ToGuid((SessionTransferStatusEnum)(long)value);
        }

        public string ToShortId()
        {
            return _guid.ToShortId();
        }

        /// <summary>
        /// Null stays null; otherwise the same cast and hand-off as the non-nullable overload.
        /// </summary>
        public static SessionTransferStatusGuid? ToGuid(long? value)
        {
            return value == null
                ? null
                : SessionTransferStatusExtensions.ToGuid((SessionTransferStatusEnum)value.Value);
        }

        public static SessionTransferStatusGuid? ToGuid(int? value)
        {
            return value == null
                ? null
                : SessionTransferStatusExtensions.ToGuid((SessionTransferStatusEnum)(long)value.Value);
        }

        /// <summary>
        /// A plain cast with no check, so an undefined number stays an undefined enum value rather
        /// than becoming New.
        /// </summary>
        public static SessionTransferStatusEnum ToEnum(long value)
        {
            return (SessionTransferStatusEnum)value;
        }

        public static SessionTransferStatusEnum ToEnum(int value)
        {
            return (SessionTransferStatusEnum)(long)value;
        }

        public static SessionTransferStatusEnum? ToEnum(long? value)
        {
            return value == null
                ? null
                : (SessionTransferStatusEnum?)value;
        }

        public static SessionTransferStatusEnum? ToEnum(int? value)
        {
            return value == null
                ? null
                : (SessionTransferStatusEnum?)value;
        }

        /// <summary>
        /// Tries Guid text, then an integer, then a member name compared without regard to case. A
        /// parsed Guid or number that matches nothing returns New at once, without trying the later
        /// readings. Unmatched text, including null, also gives New. For example, "Rejected" fails
        /// both numeric readings and matches by name, while "7" matches only if Rejected's enum
        /// value is 7.
        /// </summary>
        public static SessionTransferStatusGuid Parse(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid))
            {
                if (guid == SessionTransferStatusGuid.New.ToGuid())
                    return SessionTransferStatusGuid.New;
                if (guid == SessionTransferStatusGuid.Approved.ToGuid())
                    return SessionTransferStatusGuid.Approved;
                if (guid == SessionTransferStatusGuid.Rejected.ToGuid())
                    return SessionTransferStatusGuid.Rejected;
                if (guid == SessionTransferStatusGuid.Completed.ToGuid())
                    return SessionTransferStatusGuid.Completed;
                if (guid == SessionTransferStatusGuid.PinMismatch.ToGuid())
                    return SessionTransferStatusGuid.PinMismatch;

                return SessionTransferStatusGuid.New;
            }

            long lng;
            if (long.TryParse(value, out lng))
            {
                // Each enum value is narrowed to int before it is compared with the parsed long.
                if (lng == (int)SessionTransferStatusEnum.New)
                    return SessionTransferStatusGuid.New;
                if (lng == (int)SessionTransferStatusEnum.Approved)
                    return SessionTransferStatusGuid.Approved;
                if (lng == (int)SessionTransferStatusEnum.Rejected)
                    return SessionTransferStatusGuid.Rejected;
                if (lng == (int)SessionTransferStatusEnum.Completed)
                    return SessionTransferStatusGuid.Completed;
                if (lng == (int)SessionTransferStatusEnum.PinMismatch)
                    return SessionTransferStatusGuid.PinMismatch;

                return SessionTransferStatusGuid.New;
            }

            // Names must match exactly apart from case; extra spaces lead to New.
            if (string.Compare(value, "New", StringComparison.OrdinalIgnoreCase) == 0)
                return SessionTransferStatusGuid.New;
            if (string.Compare(value, "Approved", StringComparison.OrdinalIgnoreCase) == 0)
                return SessionTransferStatusGuid.Approved;
            if (string.Compare(value, "Rejected", StringComparison.OrdinalIgnoreCase) == 0)
                return SessionTransferStatusGuid.Rejected;
            if (string.Compare(value, "Completed", StringComparison.OrdinalIgnoreCase) == 0)
                return SessionTransferStatusGuid.Completed;
            if (string.Compare(value, "PinMismatch", StringComparison.OrdinalIgnoreCase) == 0)
                return SessionTransferStatusGuid.PinMismatch;

            return SessionTransferStatusGuid.New;
        }

        /// <summary>
        /// Maps a Guid to its enum value; an unlisted Guid falls through to New.
        /// </summary>
        private static SessionTransferStatusEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_New)
                return SessionTransferStatusEnum.New;
            if (guidValue == _guid_Approved)
                return SessionTransferStatusEnum.Approved;
            if (guidValue == _guid_Rejected)
                return SessionTransferStatusEnum.Rejected;
            if (guidValue == _guid_Completed)
                return SessionTransferStatusEnum.Completed;
            if (guidValue == _guid_PinMismatch)
                return SessionTransferStatusEnum.PinMismatch;

            return SessionTransferStatusEnum.New;
        }

        /// <summary>
        /// The inverse of the other Map for the five members; any other enum value gives the New
        /// Guid.
        /// </summary>
        private static Guid Map(SessionTransferStatusEnum sessionTransferStatusEnum)
        {
            if (sessionTransferStatusEnum == SessionTransferStatusEnum.New)
                return _guid_New;
            if (sessionTransferStatusEnum == SessionTransferStatusEnum.Approved)
                return _guid_Approved;
            if (sessionTransferStatusEnum == SessionTransferStatusEnum.Rejected)
                return _guid_Rejected;
            if (sessionTransferStatusEnum == SessionTransferStatusEnum.Completed)
                return _guid_Completed;
            if (sessionTransferStatusEnum == SessionTransferStatusEnum.PinMismatch)
                return _guid_PinMismatch;

            return _guid_New;
        }

        /// <summary>
        /// Omits New, in the same way as the registry, so it lists only the four statuses that
        /// follow New.
        /// </summary>
        public static List<SessionTransferStatusEnum> ToList()
        {
            return new List<SessionTransferStatusEnum>
            {
                SessionTransferStatusEnum.Approved,
                SessionTransferStatusEnum.Rejected,
                SessionTransferStatusEnum.Completed,
                SessionTransferStatusEnum.PinMismatch
            };
        }

        /// <summary>
        /// Pairs the four non-New instances with localised text. A lookup of New through the
        /// indexer would throw, because it is not a key.
        /// </summary>
        public static Dictionary<SessionTransferStatusGuid, string> ToDictionary(ISessionTransferStatusLocaliser localisationRepository)
        {
            return new Dictionary<SessionTransferStatusGuid, string>
            {
                {Approved, localisationRepository.Mobile_Enumeration_SessionTransferStatus_Approved},
                {Rejected, localisationRepository.Mobile_Enumeration_SessionTransferStatus_Rejected},
                {Completed, localisationRepository.Mobile_Enumeration_SessionTransferStatus_Completed},
                {PinMismatch, localisationRepository.Mobile_Enumeration_SessionTransferStatus_PinMismatch}
            };
        }

        /// <summary>
        /// Holds the same four pairs, keyed by the default Guid text from ToString, so lookups must
        /// use that format.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(ISessionTransferStatusLocaliser localisationRepository)
        {
            return new Dictionary<string, string>
            {
                {Approved.ToString(), localisationRepository.Mobile_Enumeration_SessionTransferStatus_Approved},
                {Rejected.ToString(), localisationRepository.Mobile_Enumeration_SessionTransferStatus_Rejected},
                {Completed.ToString(), localisationRepository.Mobile_Enumeration_SessionTransferStatus_Completed},
                {PinMismatch.ToString(), localisationRepository.Mobile_Enumeration_SessionTransferStatus_PinMismatch}
            };
        }

        /// <summary>
        /// Casts the number to the enum and delegates to the description lookup in
        /// SessionTransferStatusExtensions.
        /// </summary>
        public static string GetDescription(long value, ISessionTransferStatusLocaliser localisationRepository)
        {
            return SessionTransferStatusExtensions.GetDescription((SessionTransferStatusEnum)value,
                                                                  localisationRepository);
        }

        public static string GetDescription(int value, ISessionTransferStatusLocaliser localisationRepository)
        {
            return SessionTransferStatusExtensions.GetDescription((SessionTransferStatusEnum)(long)value,
                                                                  localisationRepository);
        }

    }
}

#pragma warning restore 1591
