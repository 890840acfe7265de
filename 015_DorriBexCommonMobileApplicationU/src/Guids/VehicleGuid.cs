/*
 * Wraps a Guid as a distinct vehicle identifier type, so it cannot be mixed with other GUID kinds.
 * It offers parsing, short-id and string conversions, and equality by GUID value. Empty, which
 * holds Guid.Empty, stands for "no vehicle", and the NullIfEmpty helpers turn it into null.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

[TypeConverter(typeof(GuidTypedTypeConverter<VehicleGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<VehicleGuid>))]
public struct VehicleGuid : IGuidTyped, IEquatable<VehicleGuid>
{
    private Guid _guid;
    /// <summary>
    /// Empty equals default(VehicleGuid), because both hold Guid.Empty.
    /// </summary>
    public static readonly VehicleGuid Empty = new VehicleGuid(Guid.Empty);

    public static VehicleGuid NewGuid()
    {
        var guid = new VehicleGuid(Guid.NewGuid());
        return guid;
    }

    public VehicleGuid(Guid guid)
    {
        _guid = guid;
    }

    /// <summary>
    /// Guid.Parse throws on null or malformed text, so the implicit string conversion below can
    /// throw as well.
    /// </summary>
    public VehicleGuid(string guidString)
    {
        _guid = Guid.Parse(guidString);
    }

    public static implicit operator VehicleGuid(string guidString) => new VehicleGuid(guidString);

    public static bool operator ==(VehicleGuid value1, VehicleGuid value2) => value1._guid == value2._guid;
    public static bool operator !=(VehicleGuid value1, VehicleGuid value2) => value1._guid != value2._guid;

    public static VehicleGuid FromShortId(string shortId) => new VehicleGuid(shortId.FromShortId());

    public bool IsEmpty() => _guid == Guid.Empty;
    public static bool IsEmpty(VehicleGuid guid) => guid._guid == Guid.Empty;

    public bool Equals(VehicleGuid other) => _guid.Equals(other._guid);

    /// <summary>
    /// A boxed raw Guid with the same value also counts as equal. Any non-VehicleGuid type is
    /// unequal.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj is Guid guid1) return _guid.Equals(guid1);
        if (obj.GetType() != this.GetType()) return false;
        return Equals((VehicleGuid)obj);
    }

    public override int GetHashCode() => _guid.GetHashCode();

    /// <summary>
    /// Unparsable text returns false and keeps the current value. As this is a struct, calling it
    /// on a copy changes only that copy.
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
    /// These throw on bad input, unlike TryParse and TryParseExact, which return false and set the
    /// result to Empty.
    /// </summary>
    public static VehicleGuid Parse(string input) => new VehicleGuid(Guid.Parse(input));
    public static VehicleGuid ParseExact(string input, string format) => new VehicleGuid(Guid.ParseExact(input, format));

    public static bool TryParse(string input, out VehicleGuid result)
    {
        if (Guid.TryParse(input, out var guid))
        {
            result = new VehicleGuid(guid);
            return true;
        }
        result = VehicleGuid.Empty;
        return false;
    }

    public static bool TryParseExact(string input, string format, out VehicleGuid result)
    {
        if (Guid.TryParseExact(input, format, out var guid))
        {
            result = new VehicleGuid(guid);
            return true;
        }
        result = VehicleGuid.Empty;
        return false;
    }

    /// <summary>
    /// Both null and Empty become null, and every other value passes through unchanged.
    /// </summary>
    public static VehicleGuid? NullIfEmpty(VehicleGuid? value) => value == null ? null : (value == VehicleGuid.Empty ? (VehicleGuid?)null : value);
    public static VehicleGuid? NullIfEmpty(VehicleGuid value) => value == VehicleGuid.Empty ? (VehicleGuid?)null : value;
    public VehicleGuid? NullIfEmpty() => _guid == Guid.Empty ? (VehicleGuid?)null : this;
}

/// <summary>
/// These extension forms repeat the static NullIfEmpty logic so that it can be called with instance
/// syntax on both nullable and plain values.
/// </summary>
public static class VehicleGuidExtensions
{
    public static VehicleGuid? NullIfEmpty(this VehicleGuid? value)
    {
        return value == null ? null : (value == VehicleGuid.Empty ? (VehicleGuid?)null : value);
    }

    public static VehicleGuid? NullIfEmpty(this VehicleGuid value)
    {
        return value == VehicleGuid.Empty ? (VehicleGuid?)null : value;
    }
}
