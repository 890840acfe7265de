/*
 * Names the X- prefixed request headers for site code, door code, hardware, app version and
 * signature.
 */
namespace DorriBex.Common.ZduLib.Constants;

public class Headers
{
    public const string SiteCode = "X-SiteCode";

    public const string DoorCode = "X-DoorCode";

    public const string Hardware = "X-Hardware";

    /// <summary>
    /// The constant is AppVersion, but the header text it holds is X-Version.
    /// </summary>
    public const string AppVersion = "X-Version";

    public const string Signature = "X-Signature";
}
