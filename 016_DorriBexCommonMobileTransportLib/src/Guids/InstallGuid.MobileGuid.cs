/*
 * Wraps a Guid in its own struct type for install identifiers and converts to and from strings,
 * short ids and plain Guids. Its type and JSON converter attributes hook it into the shared
 * Guid-typed converters. Empty is the no-value marker: TryParse and TryParseExact fall back to it
 * on bad input, and the NullIfEmpty overloads turn it into null.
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
/// This is a guid used to determine what unique install of Brirotro is being used
/// This should be used for tracking purposes only and not security purposes
/// as it is resistant to guid guessing attacks.
/// </summary>
[TypeConverter(typeof(GuidTypedTypeConverter<InstallGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<InstallGuid>))]
public struct InstallGuid : IGuidTyped
{
    /// <summary>
    /// This is the only state, so equality, hashing and formatting all rely on it;
    /// default(InstallGuid) holds Guid.Empty and equals Empty.
    /// </summary>
    private Guid _guid;

    public static readonly InstallGuid Empty = new InstallGuid(Guid.Empty);

    public static InstallGuid NewGuid()
    {
        return new InstallGuid(Guid.NewGuid());
    }

    public InstallGuid(Guid guid)
    {
        _guid = guid;
    }

    /// <summary>
    /// Guid.Parse throws on null or malformed text, and the implicit string conversion uses this
    /// constructor, so assigning a bad string throws too.
    /// </summary>
    public InstallGuid(string guidString)
    {
        _guid = Guid.Parse(guidString);
    }

    public static implicit operator InstallGuid(string guidString)
    {
        return new InstallGuid(guidString);
    }

    public static bool operator ==(InstallGuid value1, InstallGuid value2)
    {
        return value1._guid == value2._guid;
    }

    public static bool operator !=(InstallGuid value1, InstallGuid value2)
    {
        return value1._guid != value2._guid;
    }

    public static InstallGuid FromShortId(string shortId)
    {
        return new InstallGuid(shortId.FromShortId());
    }

    public bool IsEmpty()
    {
        return _guid == Guid.Empty;
    }

    public static bool IsEmpty(InstallGuid guid)
    {
        return guid._guid == Guid.Empty;
    }

    public bool Equals(InstallGuid other)
    {
        return _guid.Equals(other._guid);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // A boxed plain Guid with the same value counts as equal, so object.Equals can match
        // wrapped and unwrapped ids.
        if (obj is Guid)
            return _guid == (Guid) obj;
        if (obj.GetType() != GetType())
            return false;
        return Equals((InstallGuid) obj);
    }

    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Replaces the value in place and returns true only when the text parses; on failure the old
    /// value stays. Calling it on a struct copy, such as a property result, changes only the copy.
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

    public static InstallGuid Parse(string input)
    {
        return new InstallGuid(Guid.Parse(input));
    }

    public static InstallGuid ParseExact(string input, string format)
    {
        return new InstallGuid(Guid.ParseExact(input, format));
    }

    /// <summary>
    /// On failure, result is set to Empty, so the return value, not result, tells whether parsing
    /// worked.
    /// </summary>
    public static bool TryParse(string input, out InstallGuid result)
    {
        if (!Guid.TryParse(input, out var value))
        {
            result = Empty;
            return false;
        }

        result = new InstallGuid(value);
        return true;
    }

    public static bool TryParseExact(string input, string format, out InstallGuid result)
    {
        if (!Guid.TryParseExact(input, format, out var value))
        {
            result = Empty;
            return false;
        }

        result = new InstallGuid(value);
        return true;
    }

    /// <summary>
    /// Null and Empty both become null. For example, NullIfEmpty(InstallGuid.Empty) gives null,
    /// while any other value is returned as is.
    /// </summary>
    public static InstallGuid? NullIfEmpty(InstallGuid? value)
    {
        if (!value.HasValue)
            return null;
        if (value.Value == Empty)
            return null;
        return value;
    }

    public static InstallGuid? NullIfEmpty(InstallGuid value)
    {
        if (value == Empty)
            return null;
        return value;
    }

    public InstallGuid? NullIfEmpty()
    {
        if (_guid == Guid.Empty)
            return null;
        return this;
    }
}
