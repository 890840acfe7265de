namespace DorriBex.Common.Device.TransportLib.Constants;

/// <summary>
/// Application http standards defaut headers
/// </summary>
public class Headers
{
    /// <summary>
    /// Hardware descriptor
    /// </summary>
    public const string Hardware = "X-Hardware";

    /// <summary>
    /// Application version
    /// </summary>
    public const string AppVersion = "X-Version";

    /// <summary>
    /// SHA512 signature 
    /// </summary>
    public const string Signature = "X-Signature";
}
