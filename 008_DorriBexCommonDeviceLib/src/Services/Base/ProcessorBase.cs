/*
 * Runs a derived processor's ProcessNow_Do in the background on an instance resolved from a new
 * correlated scope, allowing at most one run at a time per I. The scope is disposed when the
 * background task ends, and failures are logged rather than returned to the caller.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;

namespace DorriBex.Common.DeviceLib.Services.Base;

[ServiceLifeTimeMustBe(ServiceLifetime.Transient)]
public abstract class ProcessorBase<I>
{
    /// <summary>
    /// Static in a generic class, so there is one flag per closed ProcessorBase&lt;I&gt;, shared by
    /// all of its instances.
    /// </summary>
    private static bool _processing = false;
    private static readonly object _processingLock = new();
    private readonly string _processorName;
    private readonly IServiceProvider _serviceProvider;

    protected ProcessorBase(string processorName, IServiceProvider serviceProvider)
    {
        _processorName = processorName;
        _serviceProvider = serviceProvider;
    }

    protected virtual bool ProcessNow()
    {
        return ProcessNow(null);
    }

    protected virtual bool ProcessNow(object data)
    {
        _serviceProvider.CreateCorrelatedScopeSameId(out var processorScope);
        var logger = processorScope.ServiceProvider.GetRequiredService<ILogger>();
        var service = processorScope.ServiceProvider.GetRequiredService<I>() as ProcessorBase<I>;

        if (service == null)
        {
            logger.LogError("{ProcessorName}.Process, unable to locate service for <{I}>", _processorName, typeof(I).Name);
            return false;
        }

        Task.Run(async () =>
        {
            lock (_processingLock)
            {
                // A request that arrives while a run is in progress is dropped, not queued, and
                // ProcessNow still returns true.
                if (_processing)
                    return;

                _processing = true;
            }

            try
            {
                await service.ProcessNow_Do(data);
            }
            catch (Exception ex)
            {
                logger.LogDebug(ex, "{ProcessorName}.Process", _processorName);
            }
            finally
            {
                lock (_processingLock)
                {
                    _processing = false;
                }
            }
        })
        .ContinueWith(
            x => { logger.LogError(x.Exception, "{ProcessorName}.Process", _processorName); processorScope.Dispose(); },
            TaskContinuationOptions.OnlyOnFaulted)
        .ContinueWith(_ => processorScope.Dispose());

        // True means a run was requested, not that it ran or succeeded.
        return true;
    }

    protected abstract Task ProcessNow_Do(object data);
}
