/*
 * Moves work between the Android main (UI) thread and thread-pool threads. Background methods hand
 * delegates to Task.Run. UI methods post delegates to a Handler bound to the main looper, and
 * DispatchAsync exposes their completion through a TaskCompletionSource, so callers can await
 * results and exceptions raised on the UI thread. The fire-and-forget RunOnUiThread overloads run
 * inline when already on the main looper; otherwise they route the dispatched task through
 * FireAndForgetSafeAsync, which logs failures. RunOnBackgroundThreadWithProgress chains the two
 * paths: it shows a progress view on the UI thread, then runs the work in the background and
 * dismisses the view afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.OS;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Threading
{
	[RegisterSingleton] //must only have a single instance so handlers work
	public sealed class ThreadManager : IThreadManager
	{
		private readonly IServiceProvider _serviceProvider;
		private readonly ILogger _logger;

		/// <summary>
		/// Builds a new Handler on each access, but each one targets the main looper, so posts from
		/// any of them run on the UI thread.
		/// </summary>
		private Handler HandlerForMainLooper => new Handler(Looper.MainLooper!);

		public ThreadManager(
			IServiceProvider serviceProvider,
			ILogger<ThreadManager> logger)
		{
			_serviceProvider = serviceProvider;
			_logger = logger;
		}

		public void RunOnBackgroundThreadWithProgress(string progressText, Func<IProgressView, Task> func)
		{
			var progressViewFactory = _serviceProvider.GetRequiredService<IProgressViewFactory>();

			// Assigned on the UI thread before the continuation starts the background work. If
			// creating or showing the view throws, ContinueWith still runs: func then receives
			// null, and the null-conditional Dismiss skips it.
			IProgressView progress = null;

			RunOnUiThreadAsync(() =>
			{
				progress = progressViewFactory.Create(progressText);
				progress.Show();
			}).ContinueWith(_ =>
			{
				RunOnBackgroundThread(async () =>
				{
					try
					{
						await func(progress);
					}
					finally
					{
						// Dismiss runs whether func completes or throws.
						progress?.Dismiss();
					}
				});
			});
		}

		public async Task RunOnBackgroundThreadAsync(Func<Task> func)
		{
			await Task.Run(func);
		}

		public async Task<T> RunOnBackgroundThreadAsync<T>(Func<Task<T>> func)
		{
			var result = await Task.Run(func);

			return result;
		}

		public async Task RunOnBackgroundThreadAsync(Action action)
		{
			await Task.Run(action);
		}

		public async Task RunOnUiThreadAsync(Func<Task> func)
		{
			await DispatchAsync(HandlerForMainLooper, func);
		}

		public async Task<T> RunOnUiThreadAsync<T>(Func<Task<T>> func)
		{
			var result = await DispatchAsync(HandlerForMainLooper, func);

			return result;
		}

		public async Task RunOnUiThreadAsync(Action action)
		{
			await DispatchAsync(HandlerForMainLooper, action);
		}

		public void RunOnBackgroundThread(Func<Task> func)
		{
			Task.Run(func);
		}

		public void RunOnBackgroundThread(Action action)
		{
			Task.Run(action);
		}

		public void RunOnUiThread(Func<Task> func)
		{
			// On the main looper the delegate is called synchronously, before this method returns,
			// instead of being posted.
			if (Looper.MyLooper() == Looper.MainLooper)
			{
				func();
			}
			else
			{
				FireAndForgetSafeAsync(DispatchAsync(HandlerForMainLooper, func));
			}
		}

		public void RunOnUiThread(Action action)
		{
			if (Looper.MyLooper() == Looper.MainLooper)
			{
				action();
			}
			else
			{
				FireAndForgetSafeAsync(DispatchAsync(HandlerForMainLooper, action));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async void FireAndForgetSafeAsync(Task task, WeakReference<ITaskErrorHandler> handler = null,
			[CallerFilePath] string callerFilePath = "", [CallerLineNumber] long callerLineNumber = -1,
			[CallerMemberName] string callerMember = "")
		{
			try
			{
				await task;
			}
			catch (Exception ex)
			{
				// With no handler, or a handler whose target has been collected, the failure is
				// logged together with the caller file, line and member captured by the
				// caller-info attributes.
				if (handler == null || !handler.TryGetTarget(out ITaskErrorHandler? errorHandler))
				{
					_logger.LogError(ex, "Task failed with {Exception} {CallerFilePath} {CallerLineNumber} {CallerMemberName}", ex.Message,
						callerFilePath, callerLineNumber, callerMember);
				}
				else
				{
					errorHandler.HandleTaskError(ex);
				}
			}
		}

		/// <summary>
		/// Posts func to the handler's thread and returns a task that completes when func's own
		/// task finishes.
		/// </summary>
		private static async Task DispatchAsync(Handler handler, Func<Task> func)
		{
			TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

			handler.Post(async () =>
			{
				try
				{
					await func();
					// The TaskCompletionSource carries either the completion or the exception
					// thrown on the UI thread back to whoever awaits the returned task.
					tcs.TrySetResult(null);
				}
				catch (Exception ex)
				{
					tcs.TrySetException(ex);
				}
			});

			await tcs.Task;
		}

		/// <summary>
		/// Same pattern as the untyped overload, but the result produced on the UI thread flows
		/// back through the TaskCompletionSource.
		/// </summary>
		private static async Task<T> DispatchAsync<T>(Handler handler, Func<Task<T>> func)
		{
			TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();

			handler.Post(async () =>
			{
				try
				{
					var result = await func();
					tcs.TrySetResult(result);
				}
				catch (Exception ex)
				{
					tcs.TrySetException(ex);
				}
			});

			return await tcs.Task;
		}

		private static async Task DispatchAsync(Handler handler, Action action)
		{
			TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

			// The action runs synchronously inside the posted callback, so the task completes as
			// soon as the action returns.
			handler.Post(() =>
			{
				try
				{
					action();
					tcs.TrySetResult(null);
				}
				catch (Exception ex)
				{
					tcs.TrySetException(ex);
				}
			});

			await tcs.Task;
		}
	}
}
