/*
 * Resolves IContextualService implementations by generic or runtime type, either optionally or as
 * required. It also registers or removes a service under T.
 */
namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface IContextualServiceProvider
{
    T? GetService<T>() where T : class, IContextualService;
    T GetRequiredService<T>() where T : IContextualService;
    object? GetService(Type type);
    object GetRequiredService(Type type);
    void ServiceRegister<T>(IContextualService contextualService) where T : IContextualService;
    void ServiceUnRegister<T>() where T : IContextualService;
}
