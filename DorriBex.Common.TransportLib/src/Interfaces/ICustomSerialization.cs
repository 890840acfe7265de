namespace DorriBex.Common.TransportLib.Interfaces;

/// <summary>
/// JSON with NodaTime values; a registered type is written with its id so it reads back as itself.
/// </summary>
public interface ICustomSerialization
{
    string SerializeObject(object value);
    object DeserializeObject(string value, Type type);
    T DeserializeObject<T>(string value);
}

/// <summary>
/// JSON with NodaTime values and no type metadata.
/// </summary>
public interface ICustomAnonymousSerialization
{
    string SerializeObject(object value);
    T DeserializeObject<T>(string value);
}
