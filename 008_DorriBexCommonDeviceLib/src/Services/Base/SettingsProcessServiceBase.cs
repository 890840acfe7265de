/*
 * Applies a batch of setting items received from a sync. Items newer than the stored Setting sync
 * level go, in ascending level order, to the subclass's Process(T), and the highest level among
 * the items that succeeded is written back. Process_Complete then runs, and
 * SettingSyncCompletedTopic is published only when at least one item succeeded. AsBool, AsLong and
 * AsInt give subclasses lenient conversions of string setting values.
 */
using Microsoft.Extensions.Logging;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.Device.TransportLib.Messages;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib;

namespace DorriBex.Common.DeviceLib.Services.Base
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public abstract class SettingsProcessServiceBase<T> where T : DeviceSyncMessageBase
    {
        protected readonly IServiceProvider _serviceProvider;
        private readonly ILogger _logger;
        private readonly ITopicPublisher _topicPublisher;

        protected abstract bool Process(T item);

        protected virtual string SyncLevelKey_Setting { get => "Setting"; }

        protected SettingsProcessServiceBase(IServiceProvider serviceProvider, ILogger logger)
        {
            _serviceProvider = serviceProvider;
            _logger = logger;
            _topicPublisher = _serviceProvider.GetRequiredService<ITopicPublisher>();
        }

        /// <summary>
        /// True when the value starts with T, t or 1, so "True", "t" and "1" are true, while
        /// "false", "0" and "" are false.
        /// </summary>
        protected bool AsBool(string value)
        {
            return value.StartsWith("T") || value.StartsWith("t") || value.StartsWith("1");
        }

        /// <summary>
        /// Unparsable text yields 0, the same as "0"; AsInt behaves the same way.
        /// </summary>
        protected long AsLong(string value)
        {
            if(long.TryParse(value, out var longValue))
                return longValue;
            return 0;
        }

        protected int AsInt(string value)
        {
            if(int.TryParse(value, out var intValue))
                return intValue;
            return 0;
        }

        public void Process(List<T> items)
        {
            using var scope = _serviceProvider.CreateScope();
            var syncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();

            ulong newSyncLevel = syncRepository.SyncLevel_GetLongFor(SyncLevelKey_Setting);
            bool changed = false;

            // Example: stored level 5, items at 3, 7 and 6. Item 3 is skipped, then 6 and 7 are
            // processed. If 6 fails and 7 succeeds, the level becomes 7; if 7 fails, the level
            // ends at 6.
            foreach (var item in items.Where(x => x.SyncLevel > newSyncLevel).OrderBy(x => x.SyncLevel))
            {
                if (Process(item))
                {
                    if (newSyncLevel < item.SyncLevel)
                        newSyncLevel = item.SyncLevel;
                    changed = true;
                }
            }

            // Skipped only while the level is still 0, meaning nothing was stored and no item
            // succeeded; otherwise the level is rewritten even when unchanged.
            if (newSyncLevel != 0)
                syncRepository.SyncLevel_Update(SyncLevelKey_Setting, newSyncLevel.ToString());

            // Runs for every batch, including empty ones and those where nothing changed.
            Process_Complete();

            if (changed)
            {
                _logger.LogInformation("Settings updated");
                _topicPublisher.Publish(new SettingSyncCompletedTopic());
            }
        }

        protected virtual void Process_Complete()
        {
        }

    }
}
