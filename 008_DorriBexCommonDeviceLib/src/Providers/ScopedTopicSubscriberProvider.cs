/*
 * Lets callers subscribe topic messages to instance methods of a registered service, resolved
 * fresh per message from a new DI scope. Each Subscribe overload validates or wraps the callback
 * into a TopicDelegateInfo kept in a locked shared list, then registers a no-op subscription with
 * the topic service and stores the returned token. Deliver finds the entries whose token is the
 * same object as the incoming subscription's token. For each entry it creates a scope, resolves
 * the interface, and invokes the stored delegate on that instance, synchronously or with scope
 * disposal deferred until the returned task ends.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Reflection;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Messaging;
using DorriBex.Common.TopicLib.Services;

namespace DorriBex.Common.DeviceLib.Providers;


[ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
internal class ScopedTopicSubscriberProvider: IScopedTopicSubscriber, ITopicProxy
{
    /// <summary>
    /// One subscription: the interface to resolve, the delegate to invoke and the token that
    /// Deliver matches. IsAsync selects the task-based path and IsAnonymous means the delegate
    /// takes no message argument.
    /// </summary>
    protected class TopicDelegateInfo
    {
        public TopicSubscriptionToken? TopicSubscriptionToken { get; set; } = default!;
        public Delegate Callback { get; set; } = default!;

        public Type MessageType { get; set; } = default!;

        public Type Interface { get; set; } = default!;

        public bool IsAsync { get; set; } = false;
        public bool IsAnonymous { get; set; } = false;
    }



    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ITopicSubscriber _topicSubscriber;
    /// <summary>
    /// Shared by every Subscribe overload and by Deliver; all reads and writes take a lock on the
    /// list itself.
    /// </summary>
    protected readonly List<TopicDelegateInfo> _delegates = new List<TopicDelegateInfo>();

    public ScopedTopicSubscriberProvider(IServiceScopeFactory serviceScopeFactory, ITopicSubscriber topicSubscriber)
    {
        _scopeFactory = serviceScopeFactory;
        _topicSubscriber = topicSubscriber;
    }

    

    /// <summary>
    /// Subscribe a message delegate in a class defined in an existing registered interface
    /// Service can be defined as any service lifetime scope
    /// </summary>
    /// <typeparam name="I">Interface of Registered service</typeparam>
    /// <typeparam name="T">ITopicMessage Type </typeparam>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopic<T> callBack) where T : class, ITopicMessage
    {
        // Validation adds the entry to the list; it is filled in afterwards.
        var result = SubscriberValidate<I, T>(callBack.Method);

        var type = typeof(Func<,,>).MakeGenericType(callBack.Method.DeclaringType!, typeof(T), typeof(bool));
        // Passing a null target makes an open-instance delegate: the instance captured by callBack
        // is dropped, and the method is later called on the service resolved in Deliver's scope,
        // with the service as the first argument and the message as the second.
        var deleg = Delegate.CreateDelegate(type, null, callBack.Method);

        result.Callback = deleg;

        //Add dummy method to topic service - so that subscribe of type T is added correctly
        result.TopicSubscriptionToken = (_topicSubscriber as TopicService)?.Subscribe<T>(_ => { }, _ => true, true, this);

        return this;

    }

    /// <summary>
    /// Same as the synchronous overload, except the delegate returns Task and IsAsync sends
    /// delivery through the deferred-dispose path.
    /// </summary>
    public IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopicAsync<T> callBack) where T : class, ITopicMessage
    {
        var result = SubscriberValidate<I, T>(callBack.Method);

        var type = typeof(Func<,,>).MakeGenericType(callBack.Method.DeclaringType!, typeof(T), typeof(Task));
        var deleg = Delegate.CreateDelegate(type, null, callBack.Method);

        result.Callback = deleg;

        //Add dummy method to topic service - so that subscribe of type T is added correctly
        result.TopicSubscriptionToken = (_topicSubscriber as TopicService)?.Subscribe<T>(_ => { }, _ => true, true, this);
        result.IsAsync = true;
        return this;
    }

    public IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopicAnonymous<T> callBack) where T : class, ITopicMessage
    {
        var result = SubscriberValidate<I, T>(callBack.Method);

        // The open delegate takes only the service instance, so the message is not passed to the
        // method.
        var type = typeof(Func<,>).MakeGenericType(callBack.Method.DeclaringType!, typeof(bool));
        var deleg = Delegate.CreateDelegate(type, null, callBack.Method);

        result.Callback = deleg;

        //Add dummy method to topic service - so that subscribe of type T is added correctly
        result.TopicSubscriptionToken = (_topicSubscriber as TopicService)?.Subscribe<T>(_ => { }, _ => true, true, this);
        result.IsAnonymous = true;
        return this;
    }

    public IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopicAnonymousAsync<T> callBack) where T : class, ITopicMessage
    {
        var result = SubscriberValidate<I, T>(callBack.Method);

        var type = typeof(Func<,>).MakeGenericType(callBack.Method.DeclaringType!, typeof(Task<bool>));
        var deleg = Delegate.CreateDelegate(type, null, callBack.Method);

        result.Callback = deleg;

        //Add dummy method to topic service - so that subscribe of type T is added correctly
        result.TopicSubscriptionToken = (_topicSubscriber as TopicService)?.Subscribe<T>(_ => { }, _ => true, true, this);
        result.IsAsync = true;
        result.IsAnonymous = true;
        return this;
    }


    /// <summary>
    /// Here the handler selects a method from the resolved instance, and the wrapper calls it, so
    /// no reflection or SubscriberValidate check happens; the interface is only checked when a
    /// message is delivered.
    /// </summary>
    public IScopedTopicSubscriber Subscribe<TImpl, I, T>(Func<TImpl, ProcessScopedTopicAnonymous<T>> handler) where T : class, ITopicMessage
        => Add<I, T>(new Func<TImpl, bool>(x => handler(x)()), false);

    public IScopedTopicSubscriber Subscribe<TImpl, I, T>(Func<TImpl, ProcessScopedTopicAnonymousAsync<T>> handler) where T : class, ITopicMessage
        => Add<I, T>(new Func<TImpl, Task<bool>>(x => handler(x)()), true);

    /// <summary>
    /// Anonymous entries are added without validation; the token is attached after the entry is
    /// already visible in the list.
    /// </summary>
    private IScopedTopicSubscriber Add<I, T>(Delegate callback, bool isAsync) where T : class, ITopicMessage
    {
        var result = new TopicDelegateInfo { Interface = typeof(I), MessageType = typeof(T), Callback = callback, IsAsync = isAsync, IsAnonymous = true };
        lock (_delegates)
        {
            _delegates.Add(result);
        }
        result.TopicSubscriptionToken = (_topicSubscriber as TopicService)?.Subscribe<T>(_ => { }, _ => true, true, this);
        return this;
    }

    /// <summary>
    /// Method to dynamically route message to correct delegate as defined in subscribe
    /// </summary>
    /// <param name="message"></param>
    /// <param name="subscription"></param>
    public void Deliver(ITopicMessage message, ITopicSubscription subscription)
    {
        List<TopicDelegateInfo> delegates;
        lock (_delegates)
        {
            // A copy is taken under the lock so callbacks run outside it and new subscriptions
            // don't change the loop. A token that is a different object, even an equal one, does
            // not match.
            delegates = _delegates
                .Where(x => ReferenceEquals(x.TopicSubscriptionToken!, subscription.SubscriptionToken))
                .ToList();
        }

        if (delegates.Any())
        {

            //create a scope for each delegate - ensures correct instance of scoped/transient object
            foreach (var item in delegates)
            {
                if (item.IsAsync)
                {
                    // The scope is not in a using because it must outlive this method: the
                    // continuation disposes it when the task finishes, logging any exception
                    // through that same scope.
                    var scope = _scopeFactory.CreateScope();
                    try
                    {
                        using var cs = scope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(scope.ServiceProvider.GetRequiredService<ICorrelationContext>());

                        object service = scope.ServiceProvider.GetService(item.Interface)!;
                        if (item.IsAnonymous)
                            ((Task)item.Callback.DynamicInvoke(service)!)
                                .ContinueWith(t =>
                                {
                                    if (t.Exception != null)
                                        scope.ServiceProvider.GetRequiredService<ILogger>().LogError(t.Exception, "Error Processing message");

                                    scope.Dispose();
                                });
                        else
                            ((Task)item.Callback.DynamicInvoke(service, message)!)
                                .ContinueWith(t =>
                                {
                                    if (t.Exception != null)
                                        scope.ServiceProvider.GetRequiredService<ILogger>().LogError(t.Exception, "Error Processing message");

                                    scope.Dispose();
                                });
                    }
                    catch
                    {
                        // If resolving or invoking throws before a task exists, no continuation
                        // will run, so the scope is disposed here and the error rethrown to the
                        // caller.
                        scope.Dispose();
                        throw;
                    }
                }
                else
                { 
                    // Synchronous callbacks finish inside this iteration, so the scope is disposed
                    // at its end; an exception stops delivery to the remaining entries.
                    using var scope = _scopeFactory.CreateScope();
                    using var cs = scope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(scope.ServiceProvider.GetRequiredService<ICorrelationContext>());
                    object service = scope.ServiceProvider.GetService(item.Interface)!;
                    if (item.IsAnonymous)
                        item.Callback.DynamicInvoke(service);
                    else
                        item.Callback.DynamicInvoke(service!, message);
                }
            }
        }


    }



    /// <summary>
    /// Internal Validation
    /// </summary>
    /// <param name="callback"></param>
    protected TopicDelegateInfo SubscriberValidate<I, T>(MethodInfo callback)
    {

        using var scope = _scopeFactory.CreateScope();
        if (!typeof(I).IsInterface)
        {
            throw new ArgumentException("I should be an interface");
        }

        if (callback.DeclaringType == null)
        {
            throw new ArgumentException("callBack declaringType must not be null");
        }

        var service = scope.ServiceProvider.GetService<I>();

        if (service == null)
        {
            throw new ArgumentException("Unable create service from interface");
        }

        if (!callback.DeclaringType.IsInstanceOfType(service))
        {
            throw new ArgumentException($"callBack must be in a class derived from {typeof(I).Name} or {service.GetType().Name}");
        }

        //Test interface callback against service (issue if build with trimming)
        var methodInfo = service.GetType().GetMethod(callback.Name,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null,
            callback.GetParameters().Select(x=>x.ParameterType).ToArray(),
            null);

        // The lookup by name and parameter types tries the concrete type, then its base type, then
        // the base of that; a method declared higher up than that fails.
        if(methodInfo == null)
            methodInfo = service.GetType().BaseType?.GetMethod(callback.Name,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null,
            callback.GetParameters().Select(x => x.ParameterType).ToArray(),
            null);

        if (methodInfo == null)
            methodInfo = service.GetType().BaseType?.BaseType?.GetMethod(callback.Name,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null,
            callback.GetParameters().Select(x => x.ParameterType).ToArray(),
            null);

        if (methodInfo == null)
        {
            throw new ArgumentException($"{service.GetType()} does not implement {callback.Name}");
        }

        // Callback and token are still unset; the calling overload fills them in after this
        // returns.
        var result = new TopicDelegateInfo();
        result.Interface = typeof(I);
        result.MessageType = typeof(T);

        lock (_delegates)
        {
            _delegates.Add(result);
        }

        return result;

    }

}
