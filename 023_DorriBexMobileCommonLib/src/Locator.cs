/*
 * Holds the app's root service provider, which StartUp.Configure sets.
 */
namespace DorriBex.Mobile.CommonLib;

public static class Locator
{
    public static IServiceProvider ServiceProvider { get; internal set; }
}
