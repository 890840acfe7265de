using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Contexts;

/// <summary>
/// Fills a screen's [Inject] fields: IContextualService types from the app's contextual registry,
/// the rest from this context's own service scope, disposed with the context.
/// [InjectNotRequired] leaves a field null when nothing is registered; [Inject] throws.
/// </summary>
public abstract class DiContextBase : IDisposable
{
    private readonly IServiceScope _serviceScope;
    private readonly IContextualServiceProvider _contextualServiceProvider;

    protected DiContextBase()
    {
        _serviceScope = Locator.ServiceProvider.CreateScope();
        _contextualServiceProvider = _serviceScope.ServiceProvider.GetRequiredService<IContextualServiceProvider>();
    }

    /// <summary>
    /// Fills the fields declared on this one type of the object (callers walk its base types).
    /// </summary>
    protected void InjectType(Type type, object o)
    {
        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            InjectAttribute? attr = field.GetCustomAttribute<InjectAttribute>();
            if (attr != null)
                field.SetValue(o, Resolve(field.FieldType, attr is not InjectNotRequiredAttribute));
        }
    }

    public void RegisterContextualService<T>(T contextualService) where T : IContextualService =>
        _contextualServiceProvider.ServiceRegister<T>(contextualService);

    public void ServiceUnRegister<T>() where T : IContextualService => _contextualServiceProvider.ServiceUnRegister<T>();

    public T GetRequiredService<T>() => (T)Resolve(typeof(T), true);

    private object? Resolve(Type type, bool required)
    {
        if (type.IsAssignableTo(typeof(IContextualService)))
            return required ? _contextualServiceProvider.GetRequiredService(type) : _contextualServiceProvider.GetService(type);
        return required ? _serviceScope.ServiceProvider.GetRequiredService(type) : _serviceScope.ServiceProvider.GetService(type);
    }

    public void Dispose()
    {
        _serviceScope.Dispose();
    }
}
