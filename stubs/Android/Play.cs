// Stand-in for Google Play's in-app review (Com.Google.Android.Play.Core.Review) and its task type
// (Com.Google.Android.Play.Core.Tasks): the review flow completes at once; the host's output shows it
// ("[review] ...").
using Android.App;
using Android.Content;

namespace Com.Google.Android.Play.Core.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task p0);
    }

    /// <summary>A task that is already complete and successful.</summary>
    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result) { Result = result; }

        public bool IsComplete => true;
        public bool IsSuccessful => true;
        public Java.Lang.Object Result { get; }

        /// <summary>
        /// The listener runs at once on the calling thread in this stub; the Play library schedules
        /// it on the main thread even for a completed task.
        /// </summary>
        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            listener.OnComplete(this);
            return this;
        }
    }
}

namespace Com.Google.Android.Play.Core.Review
{
    using Task = Com.Google.Android.Play.Core.Tasks.Task;

    public class ReviewInfo : Java.Lang.Object
    {
    }

    public interface IReviewManager
    {
        Task RequestReviewFlow();
        Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
    }

    public static class ReviewManagerFactory
    {
        public static IReviewManager Create(Context context) => new ReviewManager();

        private sealed class ReviewManager : Java.Lang.Object, IReviewManager
        {
            public Task RequestReviewFlow()
            {
                Host.Report("review", "review flow requested");
                return new Task(new ReviewInfo());
            }

            public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
            {
                Host.Report("review", "review flow shown");
                return new Task(null);
            }
        }
    }
}
