using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using DorriBex.Common.TransportLib.Interfaces;

namespace DorriBex.Common.TransportLib.Serialization;

/// <summary>
/// Newtonsoft with the shared binder and NodaTime converters. A registered object is written with
/// its id as "$type", so it reads back as itself, also when asked for as its base type.
/// </summary>
public class CustomSerialization : ICustomSerialization
{
    private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
    {
        TypeNameHandling = TypeNameHandling.Auto,
        SerializationBinder = CustomSerializationBinder.Instance,
    }.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);

    public string SerializeObject(object value)
    {
        // Declaring the root as object makes the id be written at the root, but only for a
        // registered type: anything else (lists, plain data) is written without type metadata.
        var rootType = value != null && CustomSerializationBinder.Instance.NameOfType(value.GetType()) != null ? typeof(object) : null;
        return JsonConvert.SerializeObject(value, rootType, _settings);
    }

    public object DeserializeObject(string value, Type type)
    {
        return JsonConvert.DeserializeObject(value, type, _settings);
    }

    public T DeserializeObject<T>(string value)
    {
        return JsonConvert.DeserializeObject<T>(value, _settings);
    }
}

/// <summary>
/// Newtonsoft with NodaTime converters and no type metadata.
/// </summary>
public class CustomAnonymousSerialization : ICustomAnonymousSerialization
{
    private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);

    public string SerializeObject(object value)
    {
        return JsonConvert.SerializeObject(value, _settings);
    }

    public T DeserializeObject<T>(string value)
    {
        return JsonConvert.DeserializeObject<T>(value, _settings);
    }
}
