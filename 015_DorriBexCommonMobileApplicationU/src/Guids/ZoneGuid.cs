/*
 * Wraps a Guid as a distinct zone identifier type with parsing, short-id conversion and value
 * equality. Empty, which holds Guid.Empty, marks the absence of a zone, and the NullIfEmpty
 * helpers map it to null.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

[TypeConverter(typeof(GuidTypedTypeConverter<ZoneGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<ZoneGuid>))]
public struct ZoneGuid : IGuidTyped, IEquatable<ZoneGuid>
{
    private Guid _guid;
    public static readonly ZoneGuid Empty = new ZoneGuid(Guid.Empty);

    /// <summary>
    /// Each call wraps a fresh random Guid, so the result is never Empty in practice.
    /// </summary>
    public static ZoneGuid NewGuid()
    {
        var guid = new ZoneGuid(Guid.NewGuid());
        return guid;
    }

    public ZoneGuid(Guid guid)
    {
        _guid = guid;
    }

    /// <summary>
    /// This throws on null or malformed text, and the implicit conversion from string relies on it.
    /// </summary>
    public ZoneGuid(string guidString)
    {
        _guid = Guid.Parse(guidString);
    }

    public static implicit operator ZoneGuid(string guidString) => new ZoneGuid(guidString);

    public static bool operator ==(ZoneGuid value1, ZoneGuid value2) => value1._guid == value2._guid;
    public static bool operator !=(ZoneGuid value1, ZoneGuid value2) => value1._guid != value2._guid;

    public static ZoneGuid FromShortId(string shortId) => new ZoneGuid(shortId.FromShortId());

    public bool IsEmpty() => _guid == Guid.Empty;
    public static bool IsEmpty(ZoneGuid guid) => guid._guid == Guid.Empty;

    public bool Equals(ZoneGuid other) => _guid.Equals(other._guid);

    /// <summary>
    /// A raw Guid argument is compared by value. Objects of any other type are never equal.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj is Guid guid1) return _guid.Equals(guid1);
        if (obj.GetType() != this.GetType()) return false;
        return Equals((ZoneGuid)obj);
    }

    public override int GetHashCode() => _guid.GetHashCode();

    /// <summary>
    /// On failure the old value stays and false is returned. On a struct copy, the change does not
    /// reach the original.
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

    public override string ToString() => _guid.ToString();
    public string ToString(string format) => _guid.ToString(format);
    public Guid ToGuid() => _guid;
    public string ToShortId() => _guid.ToShortId();

    /// <summary>
    /// Parse and ParseExact throw on invalid text, whereas the Try variants fall back to Empty and
    /// return false.
    /// </summary>
    public static ZoneGuid Parse(string input) => new ZoneGuid(Guid.Parse(input));
    public static ZoneGuid ParseExact(string input, string format) => new ZoneGuid(Guid.ParseExact(input, format));

    /// <summary>
    /// A failed parse still assigns Empty to the out parameter, so callers always receive a defined
    /// value.
    /// </summary>
    public static bool TryParse(string input, out ZoneGuid result)
    {
        if (Guid.TryParse(input, out var guid))
        {
            result = new ZoneGuid(guid);
            return true;
        }
        result = ZoneGuid.Empty;
        return false;
    }

    public static bool TryParseExact(string input, string format, out ZoneGuid result)
    {
        if (Guid.TryParseExact(input, format, out var guid))
        {
            result = new ZoneGuid(guid);
            return true;
        }
        result = ZoneGuid.Empty;
        return false;
    }

    /// <summary>
    /// Null and Empty both give null, and any other value is returned unchanged.
    /// </summary>
    public static ZoneGuid? NullIfEmpty(ZoneGuid? value) => value == null ? null : (value == ZoneGuid.Empty ? (ZoneGuid?)null : value);
    public static ZoneGuid? NullIfEmpty(ZoneGuid value) => value == ZoneGuid.Empty ? (ZoneGuid?)null : value;
    public ZoneGuid? NullIfEmpty() => _guid == Guid.Empty ? (ZoneGuid?)null : this;
}

/// <summary>
/// These extension methods mirror the static NullIfEmpty overloads for nullable and plain values.
/// </summary>
public static class ZoneGuidExtensions
{
    public static ZoneGuid? NullIfEmpty(this ZoneGuid? value)
    {
        return value == null ? null : (value == ZoneGuid.Empty ? (ZoneGuid?)null : value);
    }

    public static ZoneGuid? NullIfEmpty(this ZoneGuid value)
    {
        return value == ZoneGuid.Empty ? (ZoneGuid?)null : value;
    }
}
