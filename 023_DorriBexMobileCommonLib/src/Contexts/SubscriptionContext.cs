/*
 * Subscribes a container object's non-public instance methods marked with
 * TopicSubscriptionAttribute to an ITopicSubscriber, which is resolved from a new DI scope of
 * Locator.ServiceProvider. Subscribe reflects over the container, wraps each handler in an
 * Action<T> and calls the generic one-argument Subscribe<T>, keeping the tokens it returns.
 * UnSubscribe hands those tokens back, and Dispose does that before disposing the scope.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Messaging;
using DorriBex.Mobile.CommonLib.Attributes;

namespace DorriBex.Mobile.CommonLib.Contexts;

public class SubscriptionContext : IDisposable
{
    private readonly object _container;
    protected readonly ITopicSubscriber _topicSubscriber;
    private readonly IServiceScope _serviceScope;
    private readonly HashSet<TopicSubscriptionToken> _subscriptionTokens = new();

    public SubscriptionContext(object container)
    {
        _container = container;
        _serviceScope = Locator.ServiceProvider.CreateScope();
        _topicSubscriber = _serviceScope.ServiceProvider.GetRequiredService<ITopicSubscriber>();
    }

    public void Subscribe()
    {
        MethodInfo? subscribeMethod = null;
        MethodInfo[] methods = _container.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (MethodInfo method in methods)
        {
            TopicSubscriptionAttribute? attr = method.GetCustomAttributes().OfType<TopicSubscriptionAttribute>().FirstOrDefault();
            if (attr != null)
            {
                if (subscribeMethod == null)
                {
                    // Looked up once, when the first marked method is found: the one-parameter
                    // Subscribe overload, which MakeGenericMethod below needs to be a generic
                    // method definition.
                    subscribeMethod = typeof(ITopicSubscriber).GetMethods().FirstOrDefault(x => x.Name == nameof(ITopicSubscriber.Subscribe) && x.GetParameters().Length == 1);
                }
                if (subscribeMethod == null)
                {
                    throw new Exception($"Unable to locate {nameof(ITopicSubscriber)}.{nameof(ITopicSubscriber.Subscribe)} method");
                }

                ParameterInfo[] parameters = method.GetParameters();
                // A bad handler throws here or at the type check below, and handlers subscribed
                // earlier in the loop stay subscribed.
                if (parameters.Length != 1)
                {
                    throw new Exception($"{_container.GetType().Name}.{method.Name} Topic Subscription should have only one parameter");
                }

                Type parameterType = parameters.First().ParameterType;
                if (!parameterType.IsAssignableTo(typeof(ITopicMessage)))
                {
                    throw new Exception($"{_container.GetType().Name}.{method.Name} Topic Subscription parameter must be derived from ITopicMessage");
                }
                    
                // For void OnFoo(FooMessage m) this builds an Action<FooMessage> bound to the
                // container; a handler that does not return void makes CreateDelegate throw.
                Type actionType = typeof(Action<>).MakeGenericType(parameterType);
                Delegate action = method.CreateDelegate(actionType, _container);

                MethodInfo genericMethod = subscribeMethod.MakeGenericMethod(parameterType);
                object? result = genericMethod.Invoke(_topicSubscriber, new object?[] { action });
                _subscriptionTokens.Add((TopicSubscriptionToken)result!);
            }
        }
    }

    public void UnSubscribe()
    {
        foreach (TopicSubscriptionToken token in _subscriptionTokens)
        {
            _topicSubscriber.Unsubscribe(token);
        }
        _subscriptionTokens.Clear();
    }

    public void Dispose()
    {
        // Tokens go back to the subscriber before the scope that owns it is disposed.
        UnSubscribe();
        _serviceScope.Dispose();
    }
}
