using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Objects;
using DorriBex.Device.ZIU.Commend.Commend.DAL;
using DorriBex.Device.ZIU.Commend.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Configuration;
using DorriBex.Device.ZIU.Commend.Cron;
using DorriBex.Device.ZIU.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Device.ZIU.Commend.Models;
using DorriBex.Device.ZIU.Commend.Topics;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Commend.Services.CommendProcessors
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public class CommendIntercomStatisticProcessor : ProcessorBase<ICommendIntercomStatisticProcessor>, ICommendIntercomStatisticProcessor
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly ICronService _cronService;
        private readonly IUnsecureHashProvider _unsecureHashProvider;
        private readonly ISettingsRepository _settingsRepository;
        private readonly ICommendIntercomStatisticObjectCache _commendIntercomStatisticObjectCache;
        private readonly IClock _clock;
        private readonly IScopedTopicSubscriber _topicSubscriber;
        private readonly ITopicPublisher _topicPublisher;
        private readonly IZiuEventService _eventService;
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly ILogger _logger;
        private const string _processorName = "IntercomStatisticProcessor";
        private const string _cronKey = "CommendIntercomStatisticCron";

        public CommendIntercomStatisticProcessor(IServiceProvider serviceProvider, ICronService cronService, IUnsecureHashProvider unsecureHashProvider, ISettingsRepository settingsRepository,
            ICommendIntercomStatisticObjectCache commendIntercomStatisticObjectCache, IClock clock, IScopedTopicSubscriber topicSubscriber, ITopicPublisher topicPublisher, IZiuEventService eventService,
            IProvisioningConfig provisioningConfig, ILogger logger) : base(_processorName, serviceProvider)
        {
            _serviceProvider = serviceProvider;
            _cronService = cronService;
            _unsecureHashProvider = unsecureHashProvider;
            _settingsRepository = settingsRepository;
            _commendIntercomStatisticObjectCache = commendIntercomStatisticObjectCache;
            _clock = clock;
            _topicSubscriber = topicSubscriber;
            _topicPublisher = topicPublisher;
            _eventService = eventService;
            _provisioningConfig = provisioningConfig;
            _logger = logger;
        }

        public void Initialise()
        {
            _topicSubscriber.Subscribe<ICommendIntercomStatisticProcessor, ConfigChangedTopic>(Config_Load);
            _topicSubscriber.Subscribe<ICommendIntercomStatisticProcessor, AppRunningTopic>(AppStarted);
            _topicSubscriber.Subscribe<ICommendIntercomStatisticProcessor, CommendIntercomStatisticProcessCron>(ProcessNow_Trigger_Cron);
            _topicSubscriber.Subscribe<ICommendIntercomStatisticProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);
            _topicSubscriber.Subscribe<ICommendIntercomStatisticProcessor, DeProvisionedTopic>(DeProvisioned);

            _logger.LogDebug("{processorName} Initialised", _processorName);

            Config_Load();
        }

        private bool AppStarted()
        {
            _settingsRepository.CommendIntercomStatisticAwaitingHashSync = true;
            return true;
        }

        private bool Config_Load()
        {
            _cronService.Register(_cronKey, _settingsRepository.CommendImportCron, new CommendIntercomStatisticProcessCron());
            return true;
        }

        private bool DeProvisioned()
        {
            _cronService.Remove(_cronKey);
            return true;
        }

        private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
        {
            if (topic.ProcessType == "*")
            {
                return ProcessNow_Trigger();
            }

            if (string.Compare(topic.ProcessType, "IntercomStatistics", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return ProcessNow_Trigger();
            }

            return false;
        }

        private bool ProcessNow_Trigger_Cron(CommendIntercomStatisticProcessCron cron)
        {
            return ProcessNow_Trigger();
        }

        private bool ProcessNow_Trigger()
        {
            if (!_provisioningConfig.IsProvisioned)
            {
                return false;
            }

            return ProcessNow();
        }

        protected override async Task ProcessNow_Do(object data)
        {
            #region AwaitHashSync

            if (_settingsRepository.CommendIntercomStatisticAwaitingHashSync)
            {
                _logger.LogDebug("{processorName}.Process Deferred awaiting HashSync", _processorName);

                // Re-triggered through the topic: this instance's scope is gone by the time the sync completes.
                _serviceProvider.GetRequiredService<ICommendIntercomStatisticHashSyncService>().SyncNow(() =>
                    {
                        _topicPublisher.Publish(new ProcessNowTopic("IntercomStatistics"));
                    }
                );

                return;
            }

            #endregion

            var now = _clock.GetCurrentInstant();
            var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.CommendServerTimeZone) ?? DateTimeZone.Utc;
            var localDateTimeNow = now.InZone(timeZone);

            var localDateTime = localDateTimeNow.PlusMinutes(0 - _settingsRepository.CommendImportHistoryMinutes).LocalDateTime;

            var localDateTimeTo = new LocalDateTime(localDateTime.Year, localDateTime.Month, localDateTime.Day, localDateTime.Hour, 0, 0);
            var localDateTimeFrom = localDateTimeTo.PlusHours(-24);
            var localDateTimeToPlus24 = localDateTimeTo.PlusHours(24);

            _logger.LogDebug("{processorName}.Process {localDateTime}", _processorName, localDateTimeTo);

            var result = await Process(localDateTimeFrom, localDateTimeToPlus24, timeZone, true);

            _logger.LogInformation("{processorName}.Process Import Complete Added {addCount}, duplicate {duplicateCount}, error {errorCount}, passes {passCount}", _processorName, result.AddCount, result.DuplicateCount, result.ErrorCount, result.PassCount);

            var message = $"{_processorName}.Process Import Complete Added {result.AddCount}, duplicate {result.DuplicateCount}, error {result.ErrorCount}, passes {result.PassCount}";

            if (result.ErrorCount > 0)
            {
                _eventService.EventAdd(ZiuEventEnum.CommendImportError, message);
                return;
            }

            if (result.AddCount == 0)
            {
                _eventService.EventAdd(ZiuEventEnum.CommendImportNoData, message);
                return;
            }

            _eventService.EventAdd(ZiuEventEnum.CommendImportCompleted, message);
        }

        public async Task<ImportResultModel> ProcessHistory(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.CommendServerTimeZone) ?? DateTimeZone.Utc;

            var localDateTimeFrom = new LocalDateTime(fromDateTime.Year, fromDateTime.Month, fromDateTime.Day, fromDateTime.Hour, 0, 0);
            var localDateTimeTo = new LocalDateTime(toDateTime.Year, toDateTime.Month, toDateTime.Day, toDateTime.Hour, 0, 0);

            if (localDateTimeFrom == localDateTimeTo)
            {
                localDateTimeTo = toDateTime.PlusHours(1);
            }

            return await Process(localDateTimeFrom, localDateTimeTo, timeZone, true);
        }

        private async Task<ImportResultModel> Process(LocalDateTime fromDateTime, LocalDateTime toDateTime, DateTimeZone dateTimeZone, bool useHash)
        {
            var result = new ImportResultModel(_processorName);

            var dataAdded = false;

            var stats = new List<CommendIntercomStatistic>();
            var siteMappings = new List<SiteMappingDO>();

            #region Site Mapping

            using (var scope = _serviceProvider.CreateScope())
            {
                var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                lock (SettingsRepository.SiteMappingLock)
                {
                    siteMappings = dbRepository.SiteMapping_Get_All();
                }
            }

            #endregion

            #region Conversations

            using (var scope = _serviceProvider.CreateScope())
            {
                var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();

                var conversations = await unitOfWork.Conversations_Get(fromDateTime, toDateTime);
                var buildups = await unitOfWork.ConversationBuildups_Get(fromDateTime, toDateTime);
                ProcessRecords(conversations, buildups, siteMappings, dateTimeZone, stats);
            }

            #endregion

            #region SaveStats

            foreach (var stat in stats)
            {
                var statHash = stat.Hash_Get_V1(_unsecureHashProvider);

                if (useHash && _commendIntercomStatisticObjectCache.Exists(statHash))
                {
                    result.DuplicateCount++;
                    continue;
                }

                dataAdded = true;

                stat.ImportInstant = _clock.GetCurrentInstant();
                stat.Hash = statHash;

                _commendIntercomStatisticObjectCache.RemoveExisting(stat);
                _commendIntercomStatisticObjectCache.Add(stat);

                result.AddCount++;

                if (useHash)
                {
                    _commendIntercomStatisticObjectCache.Add(new HashObjectBase() { Hash = statHash, Instant = stat.ImportInstant });
                }
            }

            #endregion

            if (dataAdded)
            {
                _topicPublisher.Publish(new DataChangedTopic());
            }

            return result;
        }

        private void ProcessRecords(List<ConversationDO> conversations, List<ConversationBuildupDO> buildUps, List<SiteMappingDO> siteMappings, DateTimeZone dateTimeZone, List<CommendIntercomStatistic> stats)
        {
            foreach (var callId in conversations.Select(x => x.Call).Distinct().ToList())
            {
                #region siteGuid

                if (callId.Length != 8)
                {
                    continue;
                }

                var prefixString = callId.Substring(0, 4);
                var suffixString = callId.Substring(4, 4);
                var suffix = long.Parse(suffixString);

                var sm = siteMappings.FirstOrDefault(x => x.CallPrefix == prefixString && suffix >= x.CallFrom && suffix <= x.CallTo);
                if (sm == null)
                {
                    continue;
                }

                var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(sm.TimeZone) ?? DateTimeZone.Utc;

                #endregion

                foreach (var r in conversations.Where(x => x.Call == callId).OrderBy(x => x.Begin))
                {
                    #region Stat

                    var instant = r.Begin.InZoneLeniently(dateTimeZone).ToInstant();
                    var localDateTime = instant.InZone(timeZone).LocalDateTime;

                    var hour = localDateTime.Hour;
                    var date = localDateTime.Date;
                    var isNoc = r.OperatorLogon.HasValue;

                    var stat = stats.FirstOrDefault(x => x.SiteGuid == sm.SiteGuid && x.Date == date && x.Hour == hour && x.IsNoc == isNoc);
                    if (stat == null)
                    {
                        stat = new CommendIntercomStatistic { Hour = hour, SiteGuid = sm.SiteGuid, Date = date, IsNoc = isNoc };
                        stats.Add(stat);
                    }

                    stat.CallCount += 1;
                    stat.DurationSeconds += (int)r.DurationSeconds;

                    #endregion

                    #region WaitTime

                    var buildup = buildUps.FirstOrDefault(x => x.Conversation == r.Oid);
                    if (buildup != null)
                    {
                        var value = (int)buildup.Duration;
                        stat.WaitTimeSeconds += value;

                        _ = stat.WaitTimeGrouping.TryGetValue(value, out var temp);
                        temp++;

                        stat.WaitTimeGrouping[value] = temp;
                    }

                    #endregion
                }
            }
        }
    }
}
