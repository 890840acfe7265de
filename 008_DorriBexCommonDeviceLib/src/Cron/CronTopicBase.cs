using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Cron
{
    /// <summary>
    /// Base of every cron topic: CronService stores a job's topic by its binder name and data, and
    /// publishes it when the job is due.
    /// </summary>
    public abstract class CronTopicBase : ITopicMessage
    {
    }
}
