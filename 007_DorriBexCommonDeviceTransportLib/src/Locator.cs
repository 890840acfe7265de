using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.Device.TransportLib;

/// <summary>
/// For assembly locator
/// </summary>
public class Locator
{
}
