/*
 * Exposes the platform API level, whether the environment is production, and whether it is Android
 * or iOS.
 */
namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface ICommonAppContext
{
    int APILevel { get; }
    bool IsProdEnvironment { get; }
    bool IsAndroid { get; }
    bool IsiOS { get; }
}
