/*
 * Defines six strongly typed identifier structs, each wrapping one Guid, plus a companion static
 * class of NullIfEmpty extensions for each. Every struct has the same members: creation, parsing
 * from full or short text, equality, formatting and mapping Empty to null, all of which read or
 * write the single private Guid field. Keeping the types distinct means one kind of id cannot be
 * passed where another is expected. The only implicit conversion into any of them is from string,
 * and it throws on bad text. The attributes route type conversion and Json.NET serialization
 * through the shared generic converters, each closed over its own struct.
 */
using System;
using System.ComponentModel;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;
using Newtonsoft.Json;

namespace DorriBex.Common.Mobile.Application.UserLib.Guids
{

  /// <summary>
  /// These attributes register the generic converters, closed over PermitGuid, with
  /// System.ComponentModel type conversion and with Json.NET. Conversion and JSON serialization of
  /// a PermitGuid are then handled by those converter classes.
  /// </summary>
  [TypeConverter(typeof(GuidTypedTypeConverter<PermitGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<PermitGuid>))]
    public struct PermitGuid : IGuidTyped, IEquatable<PermitGuid>
    {
        /// <summary>
        /// Wraps a fresh Guid.NewGuid() value, so each call yields a new identifier rather than
        /// Empty.
        /// </summary>
        public static PermitGuid NewGuid()
        {
            return new PermitGuid(Guid.NewGuid());
        }

        /// <summary>
        /// This is the struct's only state, and every comparison, hash and string form comes from
        /// it. A default(PermitGuid) holds Guid.Empty here, so it equals Empty and IsEmpty() is
        /// true without any constructor running.
        /// </summary>
        private Guid _guid;
        
        public PermitGuid(Guid guid)
        {
            _guid = guid;
        }
        
        /// <summary>
        /// Guid.Parse throws FormatException for text that is not a Guid and ArgumentNullException
        /// for null. There is no fallback to Empty; TryParse provides that.
        /// </summary>
        public PermitGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Because this conversion is implicit, PermitGuid id = "not-a-guid" compiles but throws at
        /// run time through the string constructor. No implicit conversion exists from Guid or from
        /// another typed guid.
        /// </summary>
        public static implicit operator PermitGuid (string guidString)
        {
            return new PermitGuid(guidString);
        }

        /// <summary>
        /// Only the wrapped Guid values are compared, so two PermitGuid values built separately
        /// from the same Guid text are equal.
        /// </summary>
        public static bool operator == (PermitGuid value1, PermitGuid value2)
        {
            return value1._guid == value2._guid;
        }
        public static bool operator != (PermitGuid value1, PermitGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Decoding is left to the FromShortId string extension, and whatever Guid it returns is
        /// wrapped. Any failure for bad input comes from that extension.
        /// </summary>
        public static PermitGuid FromShortId(string shortId)
        {
            return new PermitGuid(shortId.FromShortId());
        }
        
        /// <summary>
        /// The static overload performs the same Guid.Empty test on a value that is passed in.
        /// </summary>
        public bool IsEmpty() { return (_guid == Guid.Empty); }
        public static bool IsEmpty(PermitGuid guid) { return (guid._guid == Guid.Empty); }
        
        public bool Equals(PermitGuid other)
        {
            return _guid.Equals(other._guid);
        }
        
        /// <summary>
        /// The checks run in order. Null gives false. A boxed raw Guid is compared by value, so new
        /// PermitGuid(g).Equals((object)g) is true. Any other object must be exactly PermitGuid, so
        /// a boxed SiteGuid holding the same Guid gives false.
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

            if (obj is Guid) { Guid value = (System.Guid)obj; return _guid == value; }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((PermitGuid)obj);
        }
        
        /// <summary>
        /// Returns the wrapped Guid's hash, so a PermitGuid and the raw Guid it holds hash alike.
        /// This agrees with Equals(object) accepting a raw Guid.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
        
        /// <summary>
        /// Overwrites the value only when the text parses. On failure, including null input, the
        /// old value stays and false is returned. As a mutating struct method, it changes only the
        /// variable it is called on, not copies held elsewhere.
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
        
        /// <summary>
        /// Uses Guid's default "D" form: 32 hex digits in five hyphen-separated groups.
        /// ToString(format) below accepts the standard Guid specifiers such as "N", "B" or "P".
        /// </summary>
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
        
        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        /// <summary>
        /// Exceptions come straight from Guid parsing. ParseExact needs input matching the given
        /// format, so hyphenated "D" text fails when the format is "N".
        /// </summary>
        public static PermitGuid Parse(string input)
        {
            return new PermitGuid(Guid.Parse(input));
        }
        
        public static PermitGuid ParseExact(string input, string format)
        {
            return new PermitGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// On failure, result is set to Empty. Callers must test the returned bool, because Empty
        /// can also be parsed successfully from text.
        /// </summary>
        public static bool TryParse(string input, out PermitGuid result)
        {
            Guid guid;
            if (!Guid.TryParse(input, out guid))
            {
                result = PermitGuid.Empty;
                return false;
            }
            else
            {
                result = new PermitGuid(guid);
                return true;
            }
        }

        public static bool TryParseExact(string input, string format, out PermitGuid result)
        {
            Guid guid;
            if (!Guid.TryParseExact(input, format, out guid))
            {
                result = PermitGuid.Empty;
                return false;
            }
            else
            {
                result = new PermitGuid(guid);
                return true;
            }
        }
        
        /// <summary>
        /// Maps both a missing value and Empty to null, so callers need one null check. A
        /// PermitGuid? holding Empty becomes null, and any other value comes back unchanged.
        /// </summary>
        public static PermitGuid? NullIfEmpty(PermitGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == PermitGuid.Empty) { return null; }
            else { return value; }
        }

        public static PermitGuid? NullIfEmpty(PermitGuid value)
        {
            if (value == PermitGuid.Empty) { return null; }
            else { return new PermitGuid?(value); }
        }

        /// <summary>
        /// This instance form is the one chosen for value.NullIfEmpty() on a non-nullable
        /// PermitGuid, because C# prefers an instance method over a same-named extension.
        /// </summary>
        public PermitGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty) { return null; }
            else { return new PermitGuid?(this); }
        }

        /// <summary>
        /// Static readonly, so it is built once during type initialisation; its place after the
        /// other members has no effect on that. Its value equals default(PermitGuid).
        /// </summary>
        public static readonly PermitGuid Empty = new PermitGuid(Guid.Empty);
    }

    /// <summary>
    /// For a PermitGuid? variable, id.NullIfEmpty() binds to these extensions, since
    /// Nullable&lt;T&gt; has no such member. For a plain PermitGuid, the instance method above
    /// wins.
    /// </summary>
    public static class PermitGuidExtensions
    {
        public static PermitGuid? NullIfEmpty(this PermitGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == PermitGuid.Empty) { return null; }
            else { return value; }
        }

        public static PermitGuid? NullIfEmpty(this PermitGuid value)
        {
            if (value == PermitGuid.Empty) { return null; }
            else { return new PermitGuid?(value); }
        }
    }





  /// <summary>
  /// Same members as PermitGuid, but a separate type. == will not compile between a
  /// SessionExtensionGuid and a PermitGuid, and Equals(object) returns false for a boxed PermitGuid
  /// even when the Guids match.
  /// </summary>
  [TypeConverter(typeof(GuidTypedTypeConverter<SessionExtensionGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<SessionExtensionGuid>))]
    public struct SessionExtensionGuid : IGuidTyped, IEquatable<SessionExtensionGuid>
    {
        public static SessionExtensionGuid NewGuid()
        {
            return new SessionExtensionGuid(Guid.NewGuid());
        }

        private Guid _guid;
        
        public SessionExtensionGuid(Guid guid)
        {
            _guid = guid;
        }
        
        /// <summary>
        /// Throws for malformed or null text instead of producing Empty, and the implicit string
        /// conversion below inherits that behaviour.
        /// </summary>
        public SessionExtensionGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        public static implicit operator SessionExtensionGuid (string guidString)
        {
            return new SessionExtensionGuid(guidString);
        }

        public static bool operator == (SessionExtensionGuid value1, SessionExtensionGuid value2)
        {
            return value1._guid == value2._guid;
        }
        public static bool operator != (SessionExtensionGuid value1, SessionExtensionGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// The result is exactly the Guid produced by the FromShortId string extension, wrapped
        /// without further checks.
        /// </summary>
        public static SessionExtensionGuid FromShortId(string shortId)
        {
            return new SessionExtensionGuid(shortId.FromShortId());
        }
        
        public bool IsEmpty() { return (_guid == Guid.Empty); }
        public static bool IsEmpty(SessionExtensionGuid guid) { return (guid._guid == Guid.Empty); }
        
        public bool Equals(SessionExtensionGuid other)
        {
            return _guid.Equals(other._guid);
        }
        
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

            // A boxed raw Guid with the same value counts as equal here, while any other type that
            // is not SessionExtensionGuid falls through to the type check and gives false.
            if (obj is Guid) { Guid value = (System.Guid)obj; return _guid == value; }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SessionExtensionGuid)obj);
        }
        
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
        
        /// <summary>
        /// Example: with _guid holding g1, Bind("xyz") returns false and _guid still holds g1. Bind
        /// with valid text replaces g1 and returns true.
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
        
        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        public static SessionExtensionGuid Parse(string input)
        {
            return new SessionExtensionGuid(Guid.Parse(input));
        }
        
        public static SessionExtensionGuid ParseExact(string input, string format)
        {
            return new SessionExtensionGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Guid.TryParse returns false for null as well as for malformed text, so both cases end
        /// with result set to Empty.
        /// </summary>
        public static bool TryParse(string input, out SessionExtensionGuid result)
        {
            Guid guid;
            if (!Guid.TryParse(input, out guid))
            {
                result = SessionExtensionGuid.Empty;
                return false;
            }
            else
            {
                result = new SessionExtensionGuid(guid);
                return true;
            }
        }

        public static bool TryParseExact(string input, string format, out SessionExtensionGuid result)
        {
            Guid guid;
            if (!Guid.TryParseExact(input, format, out guid))
            {
                result = SessionExtensionGuid.Empty;
                return false;
            }
            else
            {
                result = new SessionExtensionGuid(guid);
                return true;
            }
        }
        
        /// <summary>
        /// A null input and an Empty input both give null; only a non-empty value passes through.
        /// </summary>
        public static SessionExtensionGuid? NullIfEmpty(SessionExtensionGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SessionExtensionGuid.Empty) { return null; }
            else { return value; }
        }

        public static SessionExtensionGuid? NullIfEmpty(SessionExtensionGuid value)
        {
            if (value == SessionExtensionGuid.Empty) { return null; }
            else { return new SessionExtensionGuid?(value); }
        }

        public SessionExtensionGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty) { return null; }
            else { return new SessionExtensionGuid?(this); }
        }

        /// <summary>
        /// Shared sentinel for "no identifier", also used as the failure result of TryParse and
        /// TryParseExact.
        /// </summary>
        public static readonly SessionExtensionGuid Empty = new SessionExtensionGuid(Guid.Empty);
    }

    public static class SessionExtensionGuidExtensions
    {
        public static SessionExtensionGuid? NullIfEmpty(this SessionExtensionGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SessionExtensionGuid.Empty) { return null; }
            else { return value; }
        }

        public static SessionExtensionGuid? NullIfEmpty(this SessionExtensionGuid value)
        {
            if (value == SessionExtensionGuid.Empty) { return null; }
            else { return new SessionExtensionGuid?(value); }
        }
    }





  /// <summary>
  /// Identifier struct with the same contract as the types above, closed over SessionGuid in both
  /// converter attributes.
  /// </summary>
  [TypeConverter(typeof(GuidTypedTypeConverter<SessionGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<SessionGuid>))]
    public struct SessionGuid : IGuidTyped, IEquatable<SessionGuid>
    {
        public static SessionGuid NewGuid()
        {
            return new SessionGuid(Guid.NewGuid());
        }

        private Guid _guid;
        
        public SessionGuid(Guid guid)
        {
            _guid = guid;
        }
        
        /// <summary>
        /// Accepts any text Guid.Parse accepts, such as the hyphenated, braced or plain 32-digit
        /// forms.
        /// </summary>
        public SessionGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Lets a string be assigned directly to a SessionGuid, at the cost of a parse exception
        /// for invalid text.
        /// </summary>
        public static implicit operator SessionGuid (string guidString)
        {
            return new SessionGuid(guidString);
        }

        public static bool operator == (SessionGuid value1, SessionGuid value2)
        {
            return value1._guid == value2._guid;
        }
        public static bool operator != (SessionGuid value1, SessionGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static SessionGuid FromShortId(string shortId)
        {
            return new SessionGuid(shortId.FromShortId());
        }
        
        public bool IsEmpty() { return (_guid == Guid.Empty); }
        public static bool IsEmpty(SessionGuid guid) { return (guid._guid == Guid.Empty); }
        
        public bool Equals(SessionGuid other)
        {
            return _guid.Equals(other._guid);
        }
        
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

            // Matching on a raw Guid is done before the type check, because a boxed Guid would
            // otherwise fail that check and always compare unequal.
            if (obj is Guid) { Guid value = (System.Guid)obj; return _guid == value; }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SessionGuid)obj);
        }
        
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
        
        /// <summary>
        /// Reports success through the return value rather than an exception. A caller that ignores
        /// the result may go on holding the previous value.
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
        
        /// <summary>
        /// A null or empty format gives the same output as ToString(); an unknown specifier makes
        /// Guid throw FormatException.
        /// </summary>
        public string ToString(string format)
        {
            return _guid.ToString(format);
        }
        
        public Guid ToGuid()
        {
            return _guid;
        }
        
        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        public static SessionGuid Parse(string input)
        {
            return new SessionGuid(Guid.Parse(input));
        }
        
        /// <summary>
        /// Format must be one of Guid's exact-parse specifiers; input in any other layout throws
        /// FormatException.
        /// </summary>
        public static SessionGuid ParseExact(string input, string format)
        {
            return new SessionGuid(Guid.ParseExact(input, format));
        }

        public static bool TryParse(string input, out SessionGuid result)
        {
            Guid guid;
            if (!Guid.TryParse(input, out guid))
            {
                result = SessionGuid.Empty;
                return false;
            }
            else
            {
                result = new SessionGuid(guid);
                return true;
            }
        }

        /// <summary>
        /// Unlike ParseExact, a mismatch between input and format gives false and Empty instead of
        /// an exception.
        /// </summary>
        public static bool TryParseExact(string input, string format, out SessionGuid result)
        {
            Guid guid;
            if (!Guid.TryParseExact(input, format, out guid))
            {
                result = SessionGuid.Empty;
                return false;
            }
            else
            {
                result = new SessionGuid(guid);
                return true;
            }
        }
        
        public static SessionGuid? NullIfEmpty(SessionGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SessionGuid.Empty) { return null; }
            else { return value; }
        }

        public static SessionGuid? NullIfEmpty(SessionGuid value)
        {
            if (value == SessionGuid.Empty) { return null; }
            else { return new SessionGuid?(value); }
        }

        public SessionGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty) { return null; }
            else { return new SessionGuid?(this); }
        }

        /// <summary>
        /// Wraps Guid.Empty, so IsEmpty() is true for it and NullIfEmpty turns it into null.
        /// </summary>
        public static readonly SessionGuid Empty = new SessionGuid(Guid.Empty);
    }

    /// <summary>
    /// Extension counterparts of the static NullIfEmpty overloads, which make the call available
    /// directly on SessionGuid? values.
    /// </summary>
    public static class SessionGuidExtensions
    {
        public static SessionGuid? NullIfEmpty(this SessionGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SessionGuid.Empty) { return null; }
            else { return value; }
        }

        public static SessionGuid? NullIfEmpty(this SessionGuid value)
        {
            if (value == SessionGuid.Empty) { return null; }
            else { return new SessionGuid?(value); }
        }
    }





  /// <summary>
  /// Another separate identifier type with the same members. Values convert to and from raw Guid
  /// only through the constructor and ToGuid.
  /// </summary>
  [TypeConverter(typeof(GuidTypedTypeConverter<SessionProvisionalGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<SessionProvisionalGuid>))]
    public struct SessionProvisionalGuid : IGuidTyped, IEquatable<SessionProvisionalGuid>
    {
        public static SessionProvisionalGuid NewGuid()
        {
            return new SessionProvisionalGuid(Guid.NewGuid());
        }

        private Guid _guid;
        
        public SessionProvisionalGuid(Guid guid)
        {
            _guid = guid;
        }
        
        /// <summary>
        /// A failed parse throws out of the constructor, so no partially set value can exist.
        /// </summary>
        public SessionProvisionalGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        public static implicit operator SessionProvisionalGuid (string guidString)
        {
            return new SessionProvisionalGuid(guidString);
        }

        public static bool operator == (SessionProvisionalGuid value1, SessionProvisionalGuid value2)
        {
            return value1._guid == value2._guid;
        }
        public static bool operator != (SessionProvisionalGuid value1, SessionProvisionalGuid value2)
        {
            return value1._guid != value2._guid;
        }

        /// <summary>
        /// Short ids are decoded by an extension method; this method only adds the
        /// SessionProvisionalGuid wrapper.
        /// </summary>
        public static SessionProvisionalGuid FromShortId(string shortId)
        {
            return new SessionProvisionalGuid(shortId.FromShortId());
        }
        
        public bool IsEmpty() { return (_guid == Guid.Empty); }
        public static bool IsEmpty(SessionProvisionalGuid guid) { return (guid._guid == Guid.Empty); }
        
        public bool Equals(SessionProvisionalGuid other)
        {
            return _guid.Equals(other._guid);
        }
        
        /// <summary>
        /// Object overload used by non-generic code and boxed comparisons. Typed callers reach the
        /// IEquatable overload directly and avoid boxing.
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

            if (obj is Guid) { Guid value = (System.Guid)obj; return _guid == value; }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SessionProvisionalGuid)obj);
        }
        
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
        
        /// <summary>
        /// The field is assigned only after TryParse succeeds, so a failed Bind never leaves the
        /// struct holding an intermediate value.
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
        
        /// <summary>
        /// Returns the wrapped value unchanged, for code that needs the raw Guid, such as storage
        /// or APIs that take Guid.
        /// </summary>
        public Guid ToGuid()
        {
            return _guid;
        }
        
        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        public static SessionProvisionalGuid Parse(string input)
        {
            return new SessionProvisionalGuid(Guid.Parse(input));
        }
        
        public static SessionProvisionalGuid ParseExact(string input, string format)
        {
            return new SessionProvisionalGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Returns true only when result holds a parsed value; on false, result is Empty.
        /// </summary>
        public static bool TryParse(string input, out SessionProvisionalGuid result)
        {
            Guid guid;
            if (!Guid.TryParse(input, out guid))
            {
                result = SessionProvisionalGuid.Empty;
                return false;
            }
            else
            {
                result = new SessionProvisionalGuid(guid);
                return true;
            }
        }

        public static bool TryParseExact(string input, string format, out SessionProvisionalGuid result)
        {
            Guid guid;
            if (!Guid.TryParseExact(input, format, out guid))
            {
                result = SessionProvisionalGuid.Empty;
                return false;
            }
            else
            {
                result = new SessionProvisionalGuid(guid);
                return true;
            }
        }
        
        public static SessionProvisionalGuid? NullIfEmpty(SessionProvisionalGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SessionProvisionalGuid.Empty) { return null; }
            else { return value; }
        }

        public static SessionProvisionalGuid? NullIfEmpty(SessionProvisionalGuid value)
        {
            if (value == SessionProvisionalGuid.Empty) { return null; }
            else { return new SessionProvisionalGuid?(value); }
        }

        /// <summary>
        /// Works on the current instance: Empty gives null, and anything else is boxed into a
        /// nullable copy of this value.
        /// </summary>
        public SessionProvisionalGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty) { return null; }
            else { return new SessionProvisionalGuid?(this); }
        }

        public static readonly SessionProvisionalGuid Empty = new SessionProvisionalGuid(Guid.Empty);
    }

    /// <summary>
    /// Provides id.NullIfEmpty() for SessionProvisionalGuid? values, which have no member of that
    /// name.
    /// </summary>
    public static class SessionProvisionalGuidExtensions
    {
        public static SessionProvisionalGuid? NullIfEmpty(this SessionProvisionalGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SessionProvisionalGuid.Empty) { return null; }
            else { return value; }
        }

        public static SessionProvisionalGuid? NullIfEmpty(this SessionProvisionalGuid value)
        {
            if (value == SessionProvisionalGuid.Empty) { return null; }
            else { return new SessionProvisionalGuid?(value); }
        }
    }





  /// <summary>
  /// Identifier struct with the same members as the others, closed over SiteGuid in both converter
  /// attributes.
  /// </summary>
  [TypeConverter(typeof(GuidTypedTypeConverter<SiteGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<SiteGuid>))]
    public struct SiteGuid : IGuidTyped, IEquatable<SiteGuid>
    {
        public static SiteGuid NewGuid()
        {
            return new SiteGuid(Guid.NewGuid());
        }

        private Guid _guid;
        
        public SiteGuid(Guid guid)
        {
            _guid = guid;
        }
        
        public SiteGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        /// <summary>
        /// Example: SiteGuid s = "00000000-0000-0000-0000-000000000001"; parses through the string
        /// constructor, while an empty string throws FormatException.
        /// </summary>
        public static implicit operator SiteGuid (string guidString)
        {
            return new SiteGuid(guidString);
        }

        public static bool operator == (SiteGuid value1, SiteGuid value2)
        {
            return value1._guid == value2._guid;
        }
        public static bool operator != (SiteGuid value1, SiteGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static SiteGuid FromShortId(string shortId)
        {
            return new SiteGuid(shortId.FromShortId());
        }
        
        public bool IsEmpty() { return (_guid == Guid.Empty); }
        public static bool IsEmpty(SiteGuid guid) { return (guid._guid == Guid.Empty); }
        
        public bool Equals(SiteGuid other)
        {
            return _guid.Equals(other._guid);
        }
        
        /// <summary>
        /// Returns false for any value that is neither a boxed SiteGuid nor a boxed Guid, including
        /// strings that hold the same Guid text.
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

            if (obj is Guid) { Guid value = (System.Guid)obj; return _guid == value; }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SiteGuid)obj);
        }
        
        /// <summary>
        /// Hashing follows the wrapped Guid, so SiteGuid values work as dictionary keys with the
        /// same hashing as the raw Guid.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
        
        /// <summary>
        /// Assigns in place and returns whether the text was a valid Guid.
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
        /// The output form is set by the ToShortId Guid extension. FromShortId is the matching
        /// parse entry point on this type.
        /// </summary>
        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        public static SiteGuid Parse(string input)
        {
            return new SiteGuid(Guid.Parse(input));
        }
        
        public static SiteGuid ParseExact(string input, string format)
        {
            return new SiteGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Same contract as Guid.TryParse, but the out value is typed and set to Empty on failure.
        /// </summary>
        public static bool TryParse(string input, out SiteGuid result)
        {
            Guid guid;
            if (!Guid.TryParse(input, out guid))
            {
                result = SiteGuid.Empty;
                return false;
            }
            else
            {
                result = new SiteGuid(guid);
                return true;
            }
        }

        public static bool TryParseExact(string input, string format, out SiteGuid result)
        {
            Guid guid;
            if (!Guid.TryParseExact(input, format, out guid))
            {
                result = SiteGuid.Empty;
                return false;
            }
            else
            {
                result = new SiteGuid(guid);
                return true;
            }
        }
        
        public static SiteGuid? NullIfEmpty(SiteGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SiteGuid.Empty) { return null; }
            else { return value; }
        }

        /// <summary>
        /// Compared with == against Empty, so only a value wrapping Guid.Empty gives null.
        /// </summary>
        public static SiteGuid? NullIfEmpty(SiteGuid value)
        {
            if (value == SiteGuid.Empty) { return null; }
            else { return new SiteGuid?(value); }
        }

        public SiteGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty) { return null; }
            else { return new SiteGuid?(this); }
        }

        /// <summary>
        /// Every SiteGuid that is default-initialised or built from Guid.Empty compares equal to
        /// this field.
        /// </summary>
        public static readonly SiteGuid Empty = new SiteGuid(Guid.Empty);
    }

    public static class SiteGuidExtensions
    {
        public static SiteGuid? NullIfEmpty(this SiteGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == SiteGuid.Empty) { return null; }
            else { return value; }
        }

        public static SiteGuid? NullIfEmpty(this SiteGuid value)
        {
            if (value == SiteGuid.Empty) { return null; }
            else { return new SiteGuid?(value); }
        }
    }





  /// <summary>
  /// Identifier struct with the same contract as the others, closed over TariffGuid in both
  /// converter attributes.
  /// </summary>
  [TypeConverter(typeof(GuidTypedTypeConverter<TariffGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<TariffGuid>))]
    public struct TariffGuid : IGuidTyped, IEquatable<TariffGuid>
    {
        public static TariffGuid NewGuid()
        {
            return new TariffGuid(Guid.NewGuid());
        }

        private Guid _guid;
        
        public TariffGuid(Guid guid)
        {
            _guid = guid;
        }
        
        /// <summary>
        /// The implicit string conversion delegates here, so both throw the same exceptions for bad
        /// text.
        /// </summary>
        public TariffGuid(string guidString)
        {
            _guid = Guid.Parse(guidString);
        }

        public static implicit operator TariffGuid (string guidString)
        {
            return new TariffGuid(guidString);
        }

        public static bool operator == (TariffGuid value1, TariffGuid value2)
        {
            return value1._guid == value2._guid;
        }
        public static bool operator != (TariffGuid value1, TariffGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public static TariffGuid FromShortId(string shortId)
        {
            return new TariffGuid(shortId.FromShortId());
        }
        
        public bool IsEmpty() { return (_guid == Guid.Empty); }
        public static bool IsEmpty(TariffGuid guid) { return (guid._guid == Guid.Empty); }
        
        public bool Equals(TariffGuid other)
        {
            return _guid.Equals(other._guid);
        }
        
        /// <summary>
        /// A null argument returns false before any cast. A boxed Guid is compared by value, and
        /// only an exact TariffGuid reaches the typed Equals.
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

            if (obj is Guid) { Guid value = (System.Guid)obj; return _guid == value; }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((TariffGuid)obj);
        }
        
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
        
        /// <summary>
        /// Mutates only this variable. Calling it on a copy, such as a value read from a property,
        /// leaves the source unchanged.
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
        
        public string ToShortId()
        {
            return _guid.ToShortId();
        }
        
        /// <summary>
        /// Throws on invalid input. Use TryParse where malformed text is expected.
        /// </summary>
        public static TariffGuid Parse(string input)
        {
            return new TariffGuid(Guid.Parse(input));
        }
        
        public static TariffGuid ParseExact(string input, string format)
        {
            return new TariffGuid(Guid.ParseExact(input, format));
        }

        public static bool TryParse(string input, out TariffGuid result)
        {
            Guid guid;
            if (!Guid.TryParse(input, out guid))
            {
                result = TariffGuid.Empty;
                return false;
            }
            else
            {
                result = new TariffGuid(guid);
                return true;
            }
        }

        /// <summary>
        /// Example: TryParseExact("{...}", "N", out t) fails because braced text is not the "N"
        /// layout, leaving t equal to Empty.
        /// </summary>
        public static bool TryParseExact(string input, string format, out TariffGuid result)
        {
            Guid guid;
            if (!Guid.TryParseExact(input, format, out guid))
            {
                result = TariffGuid.Empty;
                return false;
            }
            else
            {
                result = new TariffGuid(guid);
                return true;
            }
        }
        
        public static TariffGuid? NullIfEmpty(TariffGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == TariffGuid.Empty) { return null; }
            else { return value; }
        }

        /// <summary>
        /// Takes a non-nullable value: Empty maps to null, and any other value is wrapped in a new
        /// nullable.
        /// </summary>
        public static TariffGuid? NullIfEmpty(TariffGuid value)
        {
            if (value == TariffGuid.Empty) { return null; }
            else { return new TariffGuid?(value); }
        }

        public TariffGuid? NullIfEmpty()
        {
            if (_guid == Guid.Empty) { return null; }
            else { return new TariffGuid?(this); }
        }

        public static readonly TariffGuid Empty = new TariffGuid(Guid.Empty);
    }

    /// <summary>
    /// Extension forms of NullIfEmpty for TariffGuid and TariffGuid?. For a plain TariffGuid, the
    /// instance method takes precedence in call syntax.
    /// </summary>
    public static class TariffGuidExtensions
    {
        public static TariffGuid? NullIfEmpty(this TariffGuid? value)
        {
            if (!value.HasValue) { return null; }
            else if (value.Value == TariffGuid.Empty) { return null; }
            else { return value; }
        }

        /// <summary>
        /// Reached by extension call syntax only through a static invocation or a method group,
        /// because the instance method wins for value.NullIfEmpty().
        /// </summary>
        public static TariffGuid? NullIfEmpty(this TariffGuid value)
        {
            if (value == TariffGuid.Empty) { return null; }
            else { return new TariffGuid?(value); }
        }
    }

}
