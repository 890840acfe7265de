/*
 * Adds no members to IotBusObjectBase; only its type sets it apart.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.MedDataChgBO")]
public class MediumSyncDataChangedBusObject : IotBusObjectBase
{
}
