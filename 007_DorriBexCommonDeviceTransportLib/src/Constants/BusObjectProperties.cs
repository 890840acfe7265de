namespace DorriBex.Common.Device.TransportLib.Constants;

/// <summary>
/// Names of bus object properties that the object bus uses
/// </summary>
public static class BusObjectProperties
{
    /// <summary>
    /// The property that is used as the key for the bus object type
    /// </summary>
    public static string ObjectType = DorriBex.Common.IotLib.Constants.IotObjectProperties.ObjectType;

    /// <summary>
    /// The propert that is used as the key for the bus object correlation
    /// </summary>
    public static string Correlation = DorriBex.Common.IotLib.Constants.IotObjectProperties.Correlation;
}
