using System.Reflection;

namespace DorriBex.Common.TransportLib.Interfaces;

/// <summary>
/// Maps types to and from their [JsonObject("...")] ids.
/// </summary>
public interface ICustomSerializationBinder
{
    /// <summary>
    /// Registers every type in the assembly that derives from TBase and carries a JsonObject id.
    /// </summary>
    void RegisterDerivedTypes<TBase>(Assembly assembly);

    /// <summary>
    /// The id of a registered type, else null.
    /// </summary>
    string NameOfType(Type type);

    /// <summary>
    /// The type registered under typeName, else null; assemblyName is not used.
    /// </summary>
    Type BindToType(string assemblyName, string typeName);
}
