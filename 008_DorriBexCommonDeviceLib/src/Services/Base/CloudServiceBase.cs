/*
 * Runs cloud synchronisation for derived services when a CloudSyncDataTopic arrives, sending each
 * request through SyncData_Topic, which lets only one SyncData run at a time across the process.
 * Subclasses implement SyncData and hook the topic with Initialise or InitialiseBase. The helper
 * methods forward subscriptions and outgoing bus objects to the resolved IIotProvider, and
 * MessageSend also passes along the correlation context.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
public abstract class CloudServiceBase
{
    //
    // Sync - Thread Lock, as we only allow ONE Sync at a time
    //
    private static readonly object _syncLock = new object();
    /// <summary>
    /// Static, so one flag is shared by every instance and every subclass: a sync in one derived
    /// service makes requests to all others wait their turn. It is only read or written under
    /// _syncLock.
    /// </summary>
    private static bool _isSyncing = false;
    /// <summary>
    /// Set by any request that arrives mid-sync, so three such requests still cause only one
    /// re-publish.
    /// </summary>
    private static bool _syncAgain = false;

    private readonly IIotProvider _iotProvider;
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger _logger;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ICorrelationContext _correlationContext;



    protected abstract Task<bool> SyncData();

    protected CloudServiceBase(IServiceProvider serviceProvider, ILogger logger)
    {
        // Resolve Base Services for all
        _serviceProvider = serviceProvider;
        _logger = logger;
        _topicSubscriber = serviceProvider.GetRequiredService<IScopedTopicSubscriber>();
        _iotProvider = serviceProvider.GetRequiredService<IIotProvider>();
        _correlationContext = serviceProvider.GetRequiredService<ICorrelationContext>();
    }


    protected void Initialise<T>()
    {
        // Called when Send to Cloud triggered
        _topicSubscriber.Subscribe<T, CloudSyncDataTopic>(SyncData_Topic);
    }

    /// <summary>
    /// Static form that registers by type, so the subscription exists before any instance is built;
    /// the lambda selects SyncData_Topic from the TImpl instance.
    /// </summary>
    protected static void InitialiseBase<TImpl, I>(IScopedTopicSubscriber topicSubscriber) where TImpl : CloudServiceBase
    {
        topicSubscriber.Subscribe<TImpl, I, CloudSyncDataTopic>(x => x.SyncData_Topic);
    }

    protected bool HasNewData()
    {
        _iotProvider.HasNewData();
        return true;
    }

    protected void Subscribe<I, T>(ProcessBusObject<T> callBack) where T : IotBusObjectBase
    {
        _iotProvider.Subscribe<I, T>(callBack);
    }

    protected Task<bool> MessageSend(IotBusObjectBase busObject)
    {
        return _iotProvider.MessageSend(_correlationContext, busObject);
    }

    //
    // Topic Handlers
    //
    protected virtual async Task<bool> SyncData_Topic()
    {
        //
        // Topic = SendDataToCloud
        // Only one sync runs at a time. A request arriving during a sync is remembered
        // and the sync is published again once the current one has finished,
        // to ensure changes are processed.
        //
        bool syncAgain;
        lock (_syncLock)
        {
            // Example: sync A is running when request B arrives; B sets the flag and returns true
            // at once without waiting.
            if (_isSyncing)
            {
                _syncAgain = true;
                return true;
            }
            _isSyncing = true;
        }

        // Sync
        try
        {
            await SyncData();
        }
        catch (Exception ex)
        {
            // The error is logged and swallowed so the flags below are still reset.
            _logger.LogError(ex, "Error Syncing Data");
        }
        finally
        {
            lock (_syncLock)
            {
                // The flag is copied and cleared under the lock, so a request landing after this
                // point starts a sync of its own.
                syncAgain = _syncAgain;
                _isSyncing = false;
                _syncAgain = false;
            }
        }

        if (syncAgain)
        {
            // A fresh scope is created because the re-publish runs after this handler has
            // returned; the task disposes it whether Publish completes or throws.
            _serviceProvider.CreateCorrelatedScope(out var scope);

            // Not awaited, so the handler returns without waiting for the follow-up sync.
            Task.Run(() =>
            {
                try
                {
                    scope.ServiceProvider
                        .GetRequiredService<ITopicPublisher>()
                        .Publish(new CloudSyncDataTopic());
                }
                finally
                {
                    scope.Dispose();
                }
            }).GetAwaiter();

            return true;
        }

        return true;
    }


}
