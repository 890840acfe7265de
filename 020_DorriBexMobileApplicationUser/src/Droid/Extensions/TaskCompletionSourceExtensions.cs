using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Extensions
{
	public static class TaskCompletionSourceExtensions
	{
		/// <summary>
		/// Fails the task with TimeoutException if it has not completed within millisecondsTimeout,
		/// e.g. 5000 gives five seconds.
		/// </summary>
		public static void TimeoutAfter<TResult>(this TaskCompletionSource<TResult> tcs, int millisecondsTimeout)
		{
			DorriBexApp.ServiceProvider.GetRequiredService<IThreadManager>().RunOnBackgroundThread(
				async () =>
				{
					Task task = tcs.Task;

					// Will either wait for task to complete or timeout - which occurs first
					Task firstCompletedTask = await Task.WhenAny(tcs.Task, Task.Delay(millisecondsTimeout));

					// TrySetException does nothing if the task completes between the wait and this
					// call.
					if (task != firstCompletedTask)
					{
						// If wait completed first, then the task will definitely still be running, so timing out
						tcs.TrySetException(new TimeoutException());
					}
				});
		}
	}
}
