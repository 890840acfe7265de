/*
 * Wraps a Guid in its own struct type so device-setting ids are a distinct type. Equality,
 * hashing, parsing and formatting still behave like the wrapped Guid. Every member works on the
 * single private _guid field. The attributes attach shared generic converters for TypeConverter
 * and Newtonsoft.Json use. The short-id forms rely on the common library's FromShortId and
 * ToShortId extensions. Empty and the NullIfEmpty family let callers treat the all-zero value as
 * absent.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.Mobile.Application.User.BusinessLib.Guids;

[TypeConverter(typeof(GuidTypedTypeConverter<DeviceSettingGuid>))]
[JsonConverter(typeof(GuidTypedJsonConverter<DeviceSettingGuid>))]
public struct DeviceSettingGuid : IGuidTyped
{
    /// <summary>
    /// Not readonly, because Bind overwrites it in place; default(DeviceSettingGuid) holds
    /// Guid.Empty and so equals Empty.
    /// </summary>
    private Guid _guid;

    public static readonly DeviceSettingGuid Empty = new DeviceSettingGuid(Guid.Empty);

    public static DeviceSettingGuid NewGuid()
    {
        return new DeviceSettingGuid(Guid.NewGuid());
    }

    public DeviceSettingGuid(Guid guid)
    {
        _guid = guid;
    }

    /// <summary>
    /// Guid.Parse throws on null or malformed text; use TryParse when input may be bad.
    /// </summary>
    public DeviceSettingGuid(string guidString)
    {
        _guid = Guid.Parse(guidString);
    }

    /// <summary>
    /// Because this conversion parses, assigning a malformed string literal or variable throws at
    /// the assignment itself.
    /// </summary>
    public static implicit operator DeviceSettingGuid(string guidString) => new(guidString);

    public static bool operator ==(DeviceSettingGuid value1, DeviceSettingGuid value2)
    {
        return value1._guid == value2._guid;
    }

    public static bool operator !=(DeviceSettingGuid value1, DeviceSettingGuid value2)
    {
        return value1._guid != value2._guid;
    }

    /// <summary>
    /// Decodes through the common-library string extension, so its failure behaviour is that
    /// extension's.
    /// </summary>
    public static DeviceSettingGuid FromShortId(string shortId)
    {
        return new DeviceSettingGuid(shortId.FromShortId());
    }

    public bool IsEmpty()
    {
        return _guid == Guid.Empty;
    }

    public static bool IsEmpty(DeviceSettingGuid guid)
    {
        return guid._guid == Guid.Empty;
    }

    #region Overrides

    public bool Equals(DeviceSettingGuid other)
    {
        return _guid.Equals(other._guid);
    }

    /// <summary>
    /// A boxed raw Guid with the same value also counts as equal here.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj is Guid guid)
        {
            return _guid == guid;
        }

        // Any other type is unequal even with an identical underlying value, including
        // SessionGroupGuid.
        if (obj.GetType() != GetType()) return false;
        return Equals((DeviceSettingGuid)obj);
    }

    /// <summary>
    /// Returns the wrapped Guid's hash, which keeps hashing consistent with equality, including the
    /// raw-Guid case.
    /// </summary>
    public override int GetHashCode()
    {
        return _guid.GetHashCode();
    }

    /// <summary>
    /// Changes this instance in place and leaves it unchanged when parsing fails. Because this is a
    /// struct, calling it on a copy (for example a value returned from a property) updates only
    /// that copy.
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
    /// Accepts Guid format specifiers such as "N" or "D"; an unknown specifier throws
    /// FormatException.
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

    public static DeviceSettingGuid Parse(string input)
    {
        var guid = Guid.Parse(input);
        return new DeviceSettingGuid(guid);
    }

    /// <summary>
    /// The input must match the given format exactly, e.g. "N" requires 32 hex digits with no
    /// hyphens.
    /// </summary>
    public static DeviceSettingGuid ParseExact(string input, string format)
    {
        var guid = Guid.ParseExact(input, format);
        return new DeviceSettingGuid(guid);
    }

    /// <summary>
    /// On failure the out value is Empty, which is the same as default.
    /// </summary>
    public static bool TryParse(string input, out DeviceSettingGuid result)
    {
        if (!Guid.TryParse(input, out var guid))
        {
            result = Empty;
            return false;
        }

        result = new DeviceSettingGuid(guid);
        return true;
    }

    public static bool TryParseExact(string input, string format, out DeviceSettingGuid result)
    {
        if (!Guid.TryParseExact(input, format, out var guid))
        {
            result = Empty;
            return false;
        }

        result = new DeviceSettingGuid(guid);
        return true;
    }

    /// <summary>
    /// Both null and Empty collapse to null, and any other value passes through: NullIfEmpty(Empty)
    /// gives null, NullIfEmpty(x) gives x.
    /// </summary>
    public static DeviceSettingGuid? NullIfEmpty(DeviceSettingGuid? value)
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

    public static DeviceSettingGuid? NullIfEmpty(DeviceSettingGuid value)
    {
        if (value == Empty)
        {
            return null;
        }

        return value;
    }

    /// <summary>
    /// The instance form of the same rule, returning a copy of this when it is non-empty.
    /// </summary>
    public DeviceSettingGuid? NullIfEmpty()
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
/// Extension forms so calls read value.NullIfEmpty(). For a non-nullable receiver the instance
/// method wins overload resolution, so in practice extension syntax reaches only the nullable
/// overload.
/// </summary>
public static class DeviceSettingGuidExtensions
{
    public static DeviceSettingGuid? NullIfEmpty(this DeviceSettingGuid? value)
    {
        if (value is null)
        {
            return null;
        }

        if (value.Value == DeviceSettingGuid.Empty)
        {
            return null;
        }

        return value;
    }

    public static DeviceSettingGuid? NullIfEmpty(this DeviceSettingGuid value)
    {
        if (value == DeviceSettingGuid.Empty)
        {
            return null;
        }

        return value;
    }
}
#endregion
