namespace DorriBex.Common.IotLib.Constants;

/// <summary>
/// Keys of the IoT message properties that carry a bus object's id and its correlation id.
/// </summary>
public static class IotObjectProperties
{
    public const string ObjectType = "ObjectType";
    public const string Correlation = "Correlation";
}
