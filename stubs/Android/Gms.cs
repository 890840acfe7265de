// Stand-in for Google Play services' task API (Android.Gms.Tasks): a task completes once, with a result, an
// exception or cancelled, and tells its complete listeners; its awaitable extensions (Android.Gms.Extensions);
// and the API exceptions (Android.Gms.Common.Apis) a settings check throws.
namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task task);
    }

    public abstract class Task : Java.Lang.Object
    {
        public abstract bool IsComplete { get; }
        public abstract bool IsCanceled { get; }
        public abstract bool IsSuccessful { get; }
        /// <summary>
        /// Unlike Play services, whose getResult throws IllegalStateException before completion,
        /// CancellationException when cancelled and a RuntimeExecutionException wrapping a failure,
        /// this stub gives null before completion or when cancelled and throws the failure's own
        /// exception.
        /// </summary>
        public abstract Java.Lang.Object Result { get; }
        public abstract Java.Lang.Exception Exception { get; }
        public abstract Task AddOnCompleteListener(IOnCompleteListener listener);
    }

    /// <summary>A listener that runs an action (the stand-in's own use).</summary>
    internal sealed class CompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        private readonly Action<Task> _action;
        public CompleteListener(Action<Task> action) { _action = action; }
        public void OnComplete(Task task) => _action(task);
    }

    /// <summary>Completes its Task: SetResult, SetException or SetCanceled.</summary>
    public class TaskCompletionSource : Java.Lang.Object
    {
        private readonly SourceTask _task = new();

        public Task Task => _task;

        public void SetResult(Java.Lang.Object result) => _task.Complete(result, null, false);
        public void SetException(Java.Lang.Exception exception) => _task.Complete(null, exception, false);
        public void SetCanceled() => _task.Complete(null, null, true);

        private sealed class SourceTask : Task
        {
            private readonly List<IOnCompleteListener> _listeners = new();
            private bool _complete, _canceled;
            private Java.Lang.Object _result;
            private Java.Lang.Exception _exception;

            public override bool IsComplete => _complete;
            public override bool IsCanceled => _canceled;
            public override bool IsSuccessful => _complete && !_canceled && _exception == null;
            public override Java.Lang.Object Result => _exception == null ? _result : throw _exception;
            public override Java.Lang.Exception Exception => _exception;

            /// <summary>
            /// Play services calls a complete listener on the main thread, but this stub calls it
            /// on the thread that completes the task, or at once on the caller's thread when the
            /// task is already complete.
            /// </summary>
            public override Task AddOnCompleteListener(IOnCompleteListener listener)
            {
                lock (_listeners)
                {
                    if (!_complete)
                    {
                        _listeners.Add(listener);
                        return this;
                    }
                }
                listener.OnComplete(this);
                return this;
            }

            internal void Complete(Java.Lang.Object result, Java.Lang.Exception exception, bool canceled)
            {
                IOnCompleteListener[] listeners;
                lock (_listeners)
                {
                    // A second completion throws InvalidOperationException here, where Play
                    // services' TaskCompletionSource throws an IllegalStateException.
                    if (_complete) throw new InvalidOperationException("Task is already complete");
                    (_result, _exception, _canceled, _complete) = (result, exception, canceled, true);
                    listeners = _listeners.ToArray();
                    _listeners.Clear();
                }
                foreach (var listener in listeners) listener.OnComplete(this);
            }
        }
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        /// <summary>Completes when the task does: with its result, cancelled, or with its exception.</summary>
        public static System.Threading.Tasks.Task<TResult> AsAsync<TResult>(this Android.Gms.Tasks.Task task) where TResult : Java.Lang.Object
        {
            var source = new TaskCompletionSource<TResult>();
            task.AddOnCompleteListener(new Android.Gms.Tasks.CompleteListener(t =>
            {
                if (t.IsCanceled) source.SetCanceled();
                else if (t.IsSuccessful) source.SetResult((TResult)t.Result);
                else source.SetException(t.Exception);
            }));
            return source.Task;
        }
    }
}

namespace Android.Gms.Common.Apis
{
    public class ApiException : Java.Lang.Exception
    {
        public ApiException(int statusCode, string message) : base($"{statusCode}: {message}") { StatusCode = statusCode; }
        public int StatusCode { get; }
    }

    /// <summary>A failure the user could resolve in a system dialog; no such dialog here, so it answers cancelled.</summary>
    public class ResolvableApiException : ApiException
    {
        public ResolvableApiException(int statusCode, string message) : base(statusCode, message) { }

        public void StartResolutionForResult(Android.App.Activity activity, int requestCode) =>
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => activity.OnActivityResult(requestCode, Android.App.Result.Canceled, null));
    }
}
