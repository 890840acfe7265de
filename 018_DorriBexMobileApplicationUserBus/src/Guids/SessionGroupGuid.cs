/*
 * Gives session-group ids their own struct type around a Guid. All behaviour delegates to one
 * private _guid field, so equality, hashing, parsing and formatting match Guid's. The converter
 * attributes plug the type into shared TypeConverter and Newtonsoft.Json handling. Short-id
 * conversions come from common-library extensions. Empty marks the all-zero value, and the
 * NullIfEmpty overloads turn it into null for optional use.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Mobile.Application.User.BusinessLib.Guids;

[TypeConverter(typeof(GuidTypedTypeConverter<SessionGroupGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<SessionGroupGuid>))]
public struct SessionGroupGuid : IGuidTyped
{
    /// <summary>
    /// Left mutable so Bind can assign it; a default-constructed value wraps Guid.Empty and equals
    /// Empty.
    /// </summary>
    private Guid _guid;

    public static readonly SessionGroupGuid Empty = new SessionGroupGuid(Guid.Empty);

    public static SessionGroupGuid NewGuid()
    {
        return new SessionGroupGuid(Guid.NewGuid());
    }

    public SessionGroupGuid(Guid guid)
    {
        _guid = guid;
    }

    /// <summary>
    /// Throws just as Guid.Parse does for null or malformed input.
    /// </summary>
    public SessionGroupGuid(string guidString)
    {
        _guid = Guid.Parse(guidString);
    }

    /// <summary>
    /// Parsing happens during the implicit conversion, so a bad string throws where it is assigned.
    /// </summary>
    public static implicit operator SessionGroupGuid(string guidString) => new(guidString);

    public static bool operator ==(SessionGroupGuid value1, SessionGroupGuid value2)
    {
        return value1._guid == value2._guid;
    }

    public static bool operator !=(SessionGroupGuid value1, SessionGroupGuid value2)
    {
        return value1._guid != value2._guid;
    }

    /// <summary>
    /// Relies on the common-library FromShortId extension, which determines what input it accepts.
    /// </summary>
    public static SessionGroupGuid FromShortId(string shortId)
    {
        return new SessionGroupGuid(shortId.FromShortId());
    }

    public bool IsEmpty()
    {
        return _guid == Guid.Empty;
    }

    public static bool IsEmpty(SessionGroupGuid guid)
    {
        return guid._guid == Guid.Empty;
    }

    #region Overrides

    public bool Equals(SessionGroupGuid other)
    {
        return _guid.Equals(other._guid);
    }

    /// <summary>
    /// Also reports equal to a boxed plain Guid holding the same value.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj is Guid guid)
        {
            return _guid == guid;
        }

        // A different typed wrapper, such as DeviceSettingGuid with the same Guid, is never equal.
        if (obj.GetType() != GetType()) return false;
        return Equals((SessionGroupGuid)obj);
    }

    /// <summary>
    /// Uses the inner Guid's hash, consistent with both equality paths above.
    /// </summary>
    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Assigns in place only on a successful parse. Being a struct method, it affects only the
    /// instance it is called on, not copies held elsewhere.
    /// </summary>
    public bool Bind(string value)
    {
        if (Guid.TryParse(value, out var guid))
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
    /// Passes the format straight to Guid.ToString, so "N" gives 32 digits with no hyphens; an
    /// invalid specifier throws.
    /// </summary>
    public string ToString(string format)
    {
        return _guid.ToString(format);
    }

    #endregion

    #region Public Methods
    public Guid ToGuid()
    {
        return _guid;
    }

    public string ToShortId()
    {
        return _guid.ToShortId();
    }

    public static SessionGroupGuid Parse(string input)
    {
        var guid = Guid.Parse(input);
        return new SessionGroupGuid(guid);
    }

    /// <summary>
    /// Requires the text to match the specifier exactly, e.g. "B" needs braces.
    /// </summary>
    public static SessionGroupGuid ParseExact(string input, string format)
    {
        var guid = Guid.ParseExact(input, format);
        return new SessionGroupGuid(guid);
    }

    /// <summary>
    /// Sets result to Empty when parsing fails, so the out value is always defined.
    /// </summary>
    public static bool TryParse(string input, out SessionGroupGuid result)
    {
        if (!Guid.TryParse(input, out var guid))
        {
            result = Empty;
            return false;
        }

        result = new SessionGroupGuid(guid);
        return true;
    }

    public static bool TryParseExact(string input, string format, out SessionGroupGuid result)
    {
        if (!Guid.TryParseExact(input, format, out var guid))
        {
            result = Empty;
            return false;
        }

        result = new SessionGroupGuid(guid);
        return true;
    }

    /// <summary>
    /// Maps null and Empty to null; any other value passes through unchanged.
    /// </summary>
    public static SessionGroupGuid? NullIfEmpty(SessionGroupGuid? value)
    {
        if (value is null)
        {
            return null;
        }

        if (value.Value == Empty)
        {
            return null;
        }

        return value;
    }

    public static SessionGroupGuid? NullIfEmpty(SessionGroupGuid value)
    {
        if (value == Empty)
        {
            return null;
        }

        return value;
    }

    /// <summary>
    /// Instance variant: returns null for Guid.Empty, otherwise a copy of this.
    /// </summary>
    public SessionGroupGuid? NullIfEmpty()
    {
        if (_guid == Guid.Empty)
        {
            return null;
        }

        return this;
    }

    #endregion
}

#region Extension Methods

/// <summary>
/// Extension wrappers with the same rules. A non-nullable receiver binds to the instance
/// NullIfEmpty() first, so extension syntax effectively serves the nullable overload.
/// </summary>
public static class SessionGroupGuidExtensions
{
    public static SessionGroupGuid? NullIfEmpty(this SessionGroupGuid? value)
    {
        if (value is null)
        {
            return null;
        }

        if (value.Value == SessionGroupGuid.Empty)
        {
            return null;
        }

        return value;
    }

    public static SessionGroupGuid? NullIfEmpty(this SessionGroupGuid value)
    {
        if (value == SessionGroupGuid.Empty)
        {
            return null;
        }

        return value;
    }
}
#endregion
