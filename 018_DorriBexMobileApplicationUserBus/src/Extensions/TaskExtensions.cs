/*
 * Runs a task without the caller awaiting it. Any exception goes to the caller's error handler if
 * that handler is still alive. Otherwise the exception is logged through the general logger,
 * together with the caller's file, line and member.
 */
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

namespace DorriBex.Mobile.Application.User.BusinessLib.Extensions;

public static class TaskExtensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static async void FireAndForgetSafeAsync(
        this Task task,
        WeakReference<ITaskErrorHandler>? handler = null,
        [CallerFilePath] string callerFilePath = "",
        [CallerLineNumber] long callerLineNumber = -1,
        [CallerMemberName] string callerMember = "")
    {
        try
        {
            await task;
        }
        catch (Exception ex)
        {
            // A null handler and one whose target was already collected both fall back to logging;
            // the weak reference stops the pending task from keeping the handler alive.
            if (handler == null || !handler.TryGetTarget(out var errorHandler))
            {
                // The logger is resolved only after a failure, so Locator.ServiceProvider must be
                // configured before any such task faults.
                var logger = Locator.ServiceProvider.GetRequiredService<IGeneralLogger>();

                logger.LogError(
                    ex,
                    "Task failed with {Exception} {CallerFilePath} {CallerLineNumber} {CallerMemberName}",
                    ex.Message,
                    callerFilePath,
                    callerLineNumber,
                    callerMember);

                return;
            }

            errorHandler.HandleTaskError(ex);
        }
    }
}
