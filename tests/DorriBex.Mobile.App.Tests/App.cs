using System.Globalization;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Extensions;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.App.Tests;

// 020's core joined as DorriBexApp joins it, less its Android parts: the libraries' StartUps,
// RegisterAuto over the app assembly, Configure, the schema update, then the injector's Initialise.
sealed class App : IDisposable
{
    static readonly ServiceCollection Registered = new();
    static readonly DependencyInjector Injector = new();

    static App()
    {
        SQLite3.Init();
        Injector.RegisterAuto(Registered, typeof(DBRepository).Assembly);
    }

    class Config : ISQLiteConfiguration { public string DBFileName { get; set; } }

    readonly string _dir = Directory.CreateTempSubdirectory().FullName;
    public string DBFile => Path.Combine(_dir, "DorriBex.db");
    public readonly Dictionary<string, object> Bag = new();
    public readonly List<string> Calls = new();
    public ServiceProvider Services;

    // before runs on the fresh database, ahead of the services' Initialise.
    public App Start(Action<IDBRepository> before = null)
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US"); // the device's culture, for the texts
        IServiceCollection services = new ServiceCollection();
        services.AddSingleton<ISQLiteConfiguration>(new Config { DBFileName = DBFile });
        services.AddSQLite().AddDefaultSubscriberErrorHandler().AddTopicProvider().AddLogging();
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, null);
        DorriBex.Mobile.CommonLib.StartUp.ConfigureServices(services, null);
        foreach (var descriptor in Registered)
            services.Add(descriptor);
        // The app's Android-bound settings repository, dialogs and permission checks.
        foreach (var type in new[] { typeof(ISettingsRepository), typeof(IAlertViewFactory), typeof(IPermissionProvider) })
            services.AddSingleton(type, Fake.For(type, Bag, Calls));
        services.AddSingleton<IServiceCollection>(services);
        Services = services.BuildServiceProvider();
        DorriBex.Mobile.CommonLib.StartUp.Configure(Services);
        using (var scope = Services.CreateScope())
            scope.ServiceProvider.GetRequiredService<ISQLiteUpdater>().Update(typeof(DBRepository).Assembly, typeof(DBRepository).Assembly.GetName().Name + ".DAL.DBUpdates.");
        if (before != null)
            using (var repo = Get<IDBRepository>()) before(repo);
        Injector.Initialise(Services).GetAwaiter().GetResult();
        return this;
    }

    public T Get<T>() => Services.GetRequiredService<T>();

    public void Dispose()
    {
        Services?.Dispose();
        Directory.Delete(_dir, true);
    }
}

// A getter answers from the bag (a delegate there is called with the arguments), an interface
// result is another fake; every call is logged.
public class Fake : DispatchProxy
{
    Dictionary<string, object> _bag;
    List<string> _calls;

    public static object For(Type type, Dictionary<string, object> bag, List<string> calls)
    {
        var fake = (Fake)Create(type, typeof(Fake));
        (fake._bag, fake._calls) = (bag, calls);
        return fake;
    }

    protected override object Invoke(MethodInfo method, object[] args)
    {
        var name = method.Name.Replace("get_", "");
        _calls.Add($"{name}({string.Join(",", args)})");
        if (_bag.TryGetValue(name, out var value))
            return value is Delegate d ? d.DynamicInvoke(args) : value;
        if (method.ReturnType.IsInterface)
            return For(method.ReturnType, _bag, _calls);
        return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
    }
}
