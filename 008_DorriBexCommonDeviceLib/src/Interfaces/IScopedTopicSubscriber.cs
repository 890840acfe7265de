/*
 * Subscription contract for topic messages: each Subscribe overload registers a callback for
 * message type T under interface I. Every overload returns the subscriber, so calls can be
 * chained. Callbacks come in four shapes, synchronous or asynchronous and either taking the
 * message or not, and all of them report a bool result.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public delegate bool ProcessScopedTopic<T>(T message) where T : ITopicMessage;
  public delegate System.Threading.Tasks.Task<bool> ProcessScopedTopicAsync<T>(T message) where T : ITopicMessage;
  
  /// <summary>
  /// Anonymous variants receive no message; T only selects which topic triggers them.
  /// </summary>
  public delegate bool ProcessScopedTopicAnonymous<T>() where T : ITopicMessage;
  public delegate System.Threading.Tasks.Task<bool> ProcessScopedTopicAnonymousAsync<T>() where T : ITopicMessage;

  public interface IScopedTopicSubscriber
  {
    IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopic<T> callBack) where T : class, ITopicMessage;
    IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopicAsync<T> callBack) where T : class, ITopicMessage;
    IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopicAnonymous<T> callBack) where T : class, ITopicMessage;
    IScopedTopicSubscriber Subscribe<I, T>(ProcessScopedTopicAnonymousAsync<T> callBack) where T : class, ITopicMessage;
    /// <summary>
    /// Handler named on the service (x => x.Method), called on the TImpl resolved for I at delivery.
    /// </summary>
    IScopedTopicSubscriber Subscribe<TImpl, I, T>(Func<TImpl, ProcessScopedTopicAnonymous<T>> handler) where T : class, ITopicMessage;
    /// <summary>
    /// Async counterpart of the handler-selector overload above it.
    /// </summary>
    IScopedTopicSubscriber Subscribe<TImpl, I, T>(Func<TImpl, ProcessScopedTopicAnonymousAsync<T>> handler) where T : class, ITopicMessage;
  }
}
