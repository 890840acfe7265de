/*
 * Gives user identifiers their own struct around a Guid, with the same string, short id and Guid
 * conversions as the other Guid-typed ids, plus converter attributes for type conversion and JSON.
 * Empty marks a missing user: a failed TryParse yields it, and NullIfEmpty maps it to null.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.TransportLib.Guids;

/// <summary>
/// This guid is used to identify users in the system.   This is a guid that will not guess.  It can be used
/// for security purposes
/// </summary>
[TypeConverter(typeof(GuidTypedTypeConverter<UserGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<UserGuid>))]
public struct UserGuid : IGuidTyped
{
    /// <summary>
    /// This is the sole field: every comparison, hash and string form comes from it, and a default
    /// UserGuid equals Empty.
    /// </summary>
    private Guid _guid;

    public static readonly UserGuid Empty = new UserGuid(Guid.Empty);

    public static UserGuid NewGuid()
    {
        return new UserGuid(Guid.NewGuid());
    }

    public UserGuid(Guid guid)
    {
        _guid = guid;
    }

    public UserGuid(string guidString)
    {
        // Throws for null or badly formed text; the implicit conversion from string goes through
        // here, so assigning a bad string throws.
        _guid = Guid.Parse(guidString);
    }

    public static implicit operator UserGuid(string guidString)
    {
        return new UserGuid(guidString);
    }

    public static bool operator ==(UserGuid value1, UserGuid value2)
    {
        return value1._guid == value2._guid;
    }

    public static bool operator !=(UserGuid value1, UserGuid value2)
    {
        return value1._guid != value2._guid;
    }

    public static UserGuid FromShortId(string shortId)
    {
        return new UserGuid(shortId.FromShortId());
    }

    public bool IsEmpty()
    {
        return _guid == Guid.Empty;
    }

    public static bool IsEmpty(UserGuid guid)
    {
        return guid._guid == Guid.Empty;
    }

    public bool Equals(UserGuid other)
    {
        return _guid.Equals(other._guid);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // Treats a boxed plain Guid holding the same value as equal, which the == operator,
        // defined only between two UserGuids, does not allow.
        if (obj is Guid)
            return _guid == (Guid) obj;
        if (obj.GetType() != GetType())
            return false;
        return Equals((UserGuid) obj);
    }

    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Mutates this instance and reports whether the text parsed; on false the value is unchanged.
    /// On a copied struct, for example one from a property getter, the update is lost.
    /// </summary>
    public bool Bind(string value)
    {
        if (Guid.TryParse(value, out var newValue))
        {
            _guid = newValue;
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
    /// Unlike TryParse, throws on bad input instead of returning Empty.
    /// </summary>
    public static UserGuid Parse(string input)
    {
        return new UserGuid(Guid.Parse(input));
    }

    public static UserGuid ParseExact(string input, string format)
    {
        return new UserGuid(Guid.ParseExact(input, format));
    }

    public static bool TryParse(string input, out UserGuid result)
    {
        if (!Guid.TryParse(input, out var value))
        {
            result = Empty;
            return false;
        }

        result = new UserGuid(value);
        return true;
    }

    /// <summary>
    /// Works like TryParse, but the text must match the format exactly; a miss leaves result as
    /// Empty.
    /// </summary>
    public static bool TryParseExact(string input, string format, out UserGuid result)
    {
        if (!Guid.TryParseExact(input, format, out var value))
        {
            result = Empty;
            return false;
        }

        result = new UserGuid(value);
        return true;
    }

    public static UserGuid? NullIfEmpty(UserGuid? value)
    {
        if (!value.HasValue)
            return null;
        if (value.Value == Empty)
            return null;
        return value;
    }

    /// <summary>
    /// Returns null for Empty and returns any other value unchanged.
    /// </summary>
    public static UserGuid? NullIfEmpty(UserGuid value)
    {
        if (value == Empty)
            return null;
        return value;
    }

    public UserGuid? NullIfEmpty()
    {
        if (_guid == Guid.Empty)
            return null;
        return this;
    }
}
