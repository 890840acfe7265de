// Stand-in for Google Play services' task API (Android.Gms.Tasks): a task completes once, with a result, an
// exception or cancelled, and tells its complete listeners.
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
        public abstract Java.Lang.Object Result { get; }
        public abstract Java.Lang.Exception Exception { get; }
        public abstract Task AddOnCompleteListener(IOnCompleteListener listener);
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
