/*
 * Records device events as rows saved through IDBEventRepository and announces them with
 * EventChangedTopic, either at once or later through PublishDeferred. The non-generic base
 * declares the event hooks, of which only Reboot_Add must be implemented. The generic class adds
 * configuration reload on ConfigChangedTopic and the event-saving methods.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base;

public abstract class EventServiceBase
{
    public abstract void Reboot_Add();
    // Events a program may record for its updates; none by default.
    public virtual void ServiceUpdate_Add() { }
    public virtual void OSUpdate_Add() { }
    public virtual void DistroUpdate_Add() { }
    public virtual void WormholeReset_Add() { }
}

/// <summary>
/// E needs a parameterless constructor because each event row is built with new E.
/// </summary>
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public abstract class EventServiceBase<T, E> : EventServiceBase, IEventServiceBase where E : IEventDO<T>, new()
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IClock _clock;

    protected readonly ILogger _logger;

    protected EventServiceBase(IServiceProvider serviceProvider, ILogger logger)
    {
        _logger = logger;

        _serviceProvider = serviceProvider;
        _topicSubscriber = serviceProvider.GetRequiredService<IScopedTopicSubscriber>();
        _topicPublisher = serviceProvider.GetRequiredService<ITopicPublisher>();
        _clock = serviceProvider.GetRequiredService<IClock>();
    }

    /// <summary>
    /// Subscribes first and then loads directly, so configuration is read once at start and again
    /// on every ConfigChangedTopic.
    /// </summary>
    protected void Initialise<I>()
    {
        _topicSubscriber.Subscribe<I, ConfigChangedTopic>(Config_Load);
        Config_Load();
    }

    /// <summary>
    /// Does nothing by default; overrides put their configuration reading here.
    /// </summary>
    protected virtual bool Config_Load()
    {
        return true;
    }
    
    //
    // Add an Event (as sep transaction)
    //
    public void EventAddDefer(T eventEnum) { EventAddDefer(eventEnum, ""); }
    /// <summary>
    /// Deferred adds save the row without publishing. A caller can then call PublishDeferred once
    /// after a batch, so listeners get one EventChangedTopic instead of one per row.
    /// </summary>
    public void EventAddDefer(T eventEnum, string data) { EventAddDefer(eventEnum, data, null); }
    public void EventAddDefer(T eventEnum, string data, long? dorriBexId) { EventAdd(eventEnum, data, dorriBexId, true); }

    public void EventAdd(T eventEnum) { EventAdd(eventEnum, "", null); }
    public void EventAdd(T eventEnum, string data) { EventAdd(eventEnum, data, null); }
    public void EventAdd(T eventEnum, string data, long? dorriBexId) { EventAdd(eventEnum, data, dorriBexId, false); }
    /// <summary>
    /// Each call opens its own DI scope to get the repository, so the save is separate from the
    /// caller's scope. A null dorriBexId is stored as 0, and the overloads without data store an
    /// empty string.
    /// </summary>
    private void EventAdd(T eventEnum, string data, long? dorriBexId, bool defer)
    {
        using var scope = _serviceProvider.CreateScope();
        var repository = scope.ServiceProvider.GetRequiredService<IDBEventRepository>();

        var eventRow = new E { Instant = _clock.GetCurrentInstant(), EventType = eventEnum, Data = data, DorriBexId = dorriBexId ?? 0 };
        repository.Save(eventRow); // Save does a transaction
        if(!defer) _topicPublisher.Publish(new EventChangedTopic());
    }

    public void PublishDeferred()
    {
        _topicPublisher.Publish(new EventChangedTopic());
    }
}
