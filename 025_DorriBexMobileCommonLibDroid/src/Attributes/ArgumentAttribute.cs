/*
 * An attribute that copies a field or property value into an Android Bundle and reads it back. It
 * supports int, bool, long, string, IGuidTyped and Guid, and stores the last two as strings. The
 * type used is the one given to the constructor; otherwise it is the member's declared type,
 * captured on the first Bundle or Load call. Any other type throws ArgumentException.
 */
using System;
using System.Reflection;

using Android.OS;

using DorriBex.CommonLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Attributes;

public class ArgumentAttribute : Attribute
{
    /// <summary>
    /// Once set, this type stays fixed for this attribute instance, even if the instance is later
    /// used with a member of another type.
    /// </summary>
    private Type _type;

    public ArgumentAttribute(Type type)
    {
        this._type = type;
    }

    public ArgumentAttribute() { }
        
    public void Bundle(object obj, FieldInfo field, Bundle bundle)
    {
        this.Bundle(field.GetValue(obj), field.Name, field.FieldType, bundle);
    }
    public void Bundle(object obj, PropertyInfo prop, Bundle bundle)
    {
        this.Bundle(prop.GetValue(obj), prop.Name, prop.PropertyType, bundle);
    }
    public void Load(object obj, FieldInfo field, Bundle bundle)
    {
        this.Load(field.GetValue(obj), field.Name, field.FieldType, bundle, v => field.SetValue(obj, v));
    }
    public void Load(object obj, PropertyInfo prop, Bundle bundle)
    {
        this.Load(prop.GetValue(obj), prop.Name, prop.PropertyType, bundle, v => prop.SetValue(obj, v));
    }

    private void Bundle(object value, string name, Type type, BaseBundle? bundle)
    {
        if (_type == null)
            _type = type;

        // Null values are skipped, so no key is written and a later Load keeps the member's
        // current value.
        if (value == null)
            return;

        if (bundle == null)
            return;

        if (_type == typeof(int))
        {
            bundle.PutInt(name, Convert.ToInt32(value));
            return;
        }

        if (_type == typeof(bool))
        {
            bundle.PutBoolean(name, Convert.ToBoolean(value));
            return;
        }

        if (_type == typeof(long))
        {
            bundle.PutLong(name, Convert.ToInt64(value));
            return;
        }

        if (_type == typeof(string))
        {
            bundle.PutString(name, Convert.ToString(value));
            return;
        }

        if (typeof(IGuidTyped).IsAssignableFrom(_type))
        {
            bundle.PutString(name, ((IGuidTyped)value).ToString());
            return;
        }

        if (typeof(Guid).IsAssignableFrom(_type))
        {
            bundle.PutString(name, ((Guid)value).ToString());
            return;
        }

        // The message reports the member's declared type, even when the check was made against a
        // type given to the constructor.
        throw new ArgumentException($"Unknown Type for bundle Argument {name} ({type})");
    }

    private void Load(object? initialValue, string name, Type type, BaseBundle? bundle, Action<object?> setValue)
    {
        if (_type == null)
            _type = type;

        if (bundle == null)
            return;

        if (_type == typeof(int))
        {
            // The member's current value is the fallback when the key is absent, so an int field
            // holding 5 stays 5.
            setValue(bundle.GetInt(name, Convert.ToInt32(initialValue)));
            return;
        }

        if (_type == typeof(bool))
        {
            setValue(bundle.GetBoolean(name, Convert.ToBoolean(initialValue)));
            return;
        }

        if (_type == typeof(long))
        {
            setValue(bundle.GetLong(name, Convert.ToInt64(initialValue)));
            return;
        }

        if (_type == typeof(string))
        {
            setValue(bundle.GetString(name, Convert.ToString(initialValue)));
            return;
        }

        if (typeof(IGuidTyped).IsAssignableFrom(_type))
        {
            // This needs a parameterless constructor; the stored string is handed to Bind.
            var v = (IGuidTyped?)Activator.CreateInstance(_type);
            v?.Bind(bundle.GetString(name, Convert.ToString(initialValue)));
            setValue(v);
            return;
        }

        if (typeof(Guid).IsAssignableFrom(_type))
        {
            // If the key is missing, the current Guid's text is parsed back, so the value is
            // unchanged; stored text that is not a GUID makes Parse throw FormatException.
            var v = Guid.Parse(bundle.GetString(name, Convert.ToString(initialValue)) ?? "");
            setValue(v);
            return;
        }

        throw new ArgumentException($"Unknown Type for bundle Argument {name} ({type})");

    }
}
