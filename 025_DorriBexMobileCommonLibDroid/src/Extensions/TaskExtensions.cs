/*
 * Wraps a Google Play services Task in an awaitable .NET Task. It attaches a listener that
 * completes a TaskCompletionSource when the Play services task finishes, and the caller awaits the
 * returned Task.
 */
using System.Threading.Tasks;

using Android.Gms.Tasks;

using Java.Lang;
using Object = Java.Lang.Object;

using DorriBex.CommonLib.Extensions;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
    public static class TaskExtensions
    {
        public static Task<Object> ToAwaitableTask(this global::Android.Gms.Tasks.Task task)
        {
            var tcs = new TaskCompletionSource<Object>();
            var listener = new TaskCompleteListener(tcs);
            task.AddOnCompleteListener(listener);
            return tcs.Task;
        }
        private class TaskCompleteListener : Object, IOnCompleteListener
        {
            private readonly TaskCompletionSource<Object> _taskCompletionSource;

            public TaskCompleteListener(TaskCompletionSource<Object> tcs)
            {
                this._taskCompletionSource = tcs;
            }

            public void OnComplete(global::Android.Gms.Tasks.Task task)
            {
                // Cancellation is checked first, and a task that is neither cancelled nor
                // successful is faulted with its exception.
                if (task.IsCanceled)
                {
                    this._taskCompletionSource.SetCanceled();
                    return;
                }
                if (task.IsSuccessful)
                {
                    this._taskCompletionSource.SetResult(task.Result);
                    return;
                }
                this._taskCompletionSource.SetException(task.Exception);
            }
        }
    }
}
