/*
 * Runs paged sync rounds with the server: subclasses fill the request, supply the API call and
 * process the response, while the base allows one round at a time. _isSyncing and _syncLock are
 * static, so they are shared by every instance of the same closed generic type, but not across
 * different type arguments. When the server reports more data, another round is scheduled one
 * second later.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Mobile.Application.User.Common.Services.Base;

public abstract class SyncServiceBase<Req, Res, Items>
    where Req : SyncRequestBase, new()
    where Res : SyncResponseBase<Items>
    where Items : SyncMessageBase
{
    private readonly ILogger _logger;
    protected static bool _isSyncing;
    private static readonly object _syncLock = new object();

    protected abstract Func<Req, Task<HttpCallMobileResult<Res>>> ApiMethod { get; }
    protected abstract bool Request_Fill(Req request, bool force);
    protected abstract bool Response_Process(Res response);
    protected abstract bool SyncEnabled { get; }

    protected SyncServiceBase(ILogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Fire-and-forget: returns true at once without waiting, whatever the round's outcome.
    /// </summary>
    public bool Sync()
    {
        Task.Run(async () => { await SyncAsync(); });
        return true;
    }

    public bool Sync(bool force)
    {
        Task.Run(async () => { await SyncAsync(force); });
        return true;
    }

    public Task SyncAsync()
    {
        return SyncAsync(false);
    }

    /// <summary>
    /// A round stops early when sync is disabled, a round is already running, Request_Fill or
    /// Response_Process returns false, or the HTTP call fails.
    /// </summary>
    public async Task SyncAsync(bool force)
    {
        if (!SyncEnabled)
        {
            return;
        }

        // Checking and setting the flag under one lock stops two callers from both starting. A
        // caller that finds a round running returns at once rather than waiting, so its force flag
        // is lost.
        lock (_syncLock)
        {
            if (_isSyncing)
            {
                return;
            }

            _isSyncing = true;
        }

        var hasMore = false;
        try
        {
            var request = new Req();

            // Returning false ends the round without any HTTP call; the finally block still clears
            // the flag.
            if (!Request_Fill(request, force))
            {
                return;
            }

            var httpResult = await ApiMethod(request);

            if (httpResult.HttpResult != HttpCallMobileResultEnum.Success)
            {
                _logger.LogError("Sync not Successful");
                return;
            }

            if (httpResult.Response == null)
            {
                _logger.LogError("Sync Response Invalid");
                return;
            }

            if (!Response_Process(httpResult.Response))
            {
                return;
            }
            
            // hasMore is set only after the response was processed successfully, so a failed round
            // never schedules a follow-up.
            hasMore = httpResult.Response.MoreData;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error Syncing Data");
        }
        finally
        {
            // The flag is cleared before the follow-up is scheduled, so the delayed round can
            // acquire it.
            lock (_syncLock)
            {
                _isSyncing = false;
            }
        }

        // The follow-up always runs with force false, even when this round was forced, and the
        // chain repeats for as long as MoreData stays true.
        if (hasMore)
        {
            _ = Task.Run(async () =>
            {
                await Task.Delay(1000);
                await SyncAsync(false);
            });
        }
    }
}
