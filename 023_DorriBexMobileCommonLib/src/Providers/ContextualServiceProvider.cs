using System.Collections.Concurrent;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Providers;

/// <summary>
/// The app-wide registry of contextual services, one instance per key type; a new registration
/// under a key replaces the old one.
/// </summary>
public class ContextualServiceProvider : IContextualServiceProvider
{
    private readonly ConcurrentDictionary<Type, IContextualService> _services = new();

    public T? GetService<T>() where T : class, IContextualService => (T?)GetService(typeof(T));

    public T GetRequiredService<T>() where T : IContextualService => (T)GetRequiredService(typeof(T));

    public object? GetService(Type type) => _services.TryGetValue(type, out var service) ? service : null;

    public object GetRequiredService(Type type) =>
        GetService(type) ?? throw new InvalidOperationException($"No contextual service registered for {type.Name}");

    public void ServiceRegister<T>(IContextualService contextualService) where T : IContextualService =>
        _services[typeof(T)] = contextualService;

    public void ServiceUnRegister<T>() where T : IContextualService => _services.TryRemove(typeof(T), out _);
}
