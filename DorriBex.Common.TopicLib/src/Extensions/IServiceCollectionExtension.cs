using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Services;

namespace DorriBex.Common.TopicLib.Extensions;

public static class IServiceCollectionExtension
{
    /// <summary>
    /// One TopicService serves as publisher and subscriber; it needs an ITopicSubscriberErrorHandler.
    /// </summary>
    public static IServiceCollection AddTopicProvider(this IServiceCollection services)
    {
        services.AddSingleton<TopicService>();
        services.AddSingleton<ITopicPublisher>(x => x.GetRequiredService<TopicService>());
        services.AddSingleton<ITopicSubscriber>(x => x.GetRequiredService<TopicService>());
        services.AddTransient(typeof(ITopicSubscriber<,>), typeof(ScopedTopicSubscriber<,>));
        return services;
    }

    /// <summary>
    /// Subscriber exceptions are logged (needs logging registered).
    /// </summary>
    public static IServiceCollection AddDefaultSubscriberErrorHandler(this IServiceCollection services)
    {
        return services.AddSingleton<ITopicSubscriberErrorHandler, DefaultSubscriberErrorHandler>();
    }
}
