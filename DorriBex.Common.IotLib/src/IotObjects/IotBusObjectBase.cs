namespace DorriBex.Common.IotLib.IotObjects;

/// <summary>
/// Base of every IoT bus object; each concrete one carries its bus id as [JsonObject("...")].
/// </summary>
public abstract class IotBusObjectBase
{
}
