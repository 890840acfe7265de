/*
 * Declares how work runs on background or UI threads, either awaitably through returned Tasks or
 * fire-and-forget through void methods, for async delegates, value-returning delegates and plain
 * actions.
 */
using System;
using System.Threading.Tasks;

namespace DorriBex.Mobile.CommonLib.Abstractions.Interfaces
{
    public interface IThreadManager
    {
        Task RunOnBackgroundThreadAsync(Func<Task> func);
        Task<T> RunOnBackgroundThreadAsync<T>(Func<Task<T>> func);
        Task RunOnBackgroundThreadAsync(Action action);
        Task RunOnUiThreadAsync(Func<Task> func);
        Task<T> RunOnUiThreadAsync<T>(Func<Task<T>> func);
        Task RunOnUiThreadAsync(Action action);
        void RunOnBackgroundThread(Func<Task> func);
        void RunOnBackgroundThread(Action action);
        void RunOnUiThread(Func<Task> func);
        void RunOnUiThread(Action action);
        /// <summary>
        /// The delegate receives an IProgressView, which is IDisposable, so it can show, hide or
        /// dismiss the indicator while it works.
        /// </summary>
        void RunOnBackgroundThreadWithProgress(string progressText, Func<IProgressView, Task> func);
    }
}
