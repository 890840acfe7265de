using System.Collections.Concurrent;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using DorriBex.Common.TransportLib.Interfaces;

namespace DorriBex.Common.TransportLib.Serialization;

/// <summary>
/// The one binder of the process (DI hands out Instance). Only registered ids bind to a type, so
/// JSON cannot name any other type to create.
/// </summary>
public class CustomSerializationBinder : ICustomSerializationBinder, ISerializationBinder
{
    public static CustomSerializationBinder Instance { get; } = new CustomSerializationBinder();

    private readonly ConcurrentDictionary<string, Type> _types = new();
    private readonly ConcurrentDictionary<Type, string> _names = new();

    private CustomSerializationBinder()
    {
    }

    /// <summary>
    /// Registering a type again is harmless; an id already bound to another type throws. A type
    /// without its own id (e.g. a cron topic) is bound under its full name.
    /// </summary>
    public void RegisterDerivedTypes<TBase>(Assembly assembly)
    {
        foreach (var type in assembly.GetTypes().Where(x => typeof(TBase).IsAssignableFrom(x) && !x.IsAbstract))
        {
            // Not inherited: a derived type without its own id must not take its base's.
            var id = type.GetCustomAttribute<JsonObjectAttribute>(false)?.Id;
            if (string.IsNullOrEmpty(id))
                id = type.FullName;
            var bound = _types.GetOrAdd(id, type);
            if (bound != type)
                throw new InvalidOperationException($"Serialization id '{id}' is bound to {bound} and {type}");
            _names[type] = id;
        }
    }

    public string NameOfType(Type type)
    {
        return _names.TryGetValue(type, out var name) ? name : null;
    }

    public Type BindToType(string assemblyName, string typeName)
    {
        return typeName != null && _types.TryGetValue(typeName, out var type) ? type : null;
    }

    public void BindToName(Type serializedType, out string assemblyName, out string typeName)
    {
        assemblyName = null;
        typeName = NameOfType(serializedType) ?? serializedType.FullName;
    }
}
