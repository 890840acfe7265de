using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using DorriBex.Common.TransportLib.Serialization;

namespace DorriBex.Common.TransportLib.Extensions;

public static class JsonSerializerSettingsExtensions
{
    /// <summary>
    /// Gives the settings CustomSerialization's: type ids through the shared binder and NodaTime
    /// converters; indented writes the JSON indented.
    /// </summary>
    public static JsonSerializerSettings ApplyCustomSettings(this JsonSerializerSettings settings, bool indented)
    {
        settings.TypeNameHandling = TypeNameHandling.Auto;
        settings.SerializationBinder = CustomSerializationBinder.Instance;
        settings.Formatting = indented ? Formatting.Indented : Formatting.None;
        return settings.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
    }
}
