/*
 * Handles history-import requests that arrive as ProcessHistoryTopic messages once Initialise has
 * subscribed Process to them. Process picks a statistic processor from the topic's ProcessType,
 * runs it over the topic's date range and times the run. It then records one of three
 * import-finished events and sends the counts and elapsed time as a HistoryBlockBusObject through
 * the IoT provider. A failed import is logged, and no event or bus message is produced for it.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Commend.Models;
using DorriBex.Device.ZIU.Commend.Topics;
using DorriBex.Common.ZIULib.BusObjects;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Commend.Services.CommendProcessors {
	[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
	public class CommendHistoryProcessor : ICommendHistoryProcessor {
		private readonly IServiceProvider _serviceProvider;
		private readonly ICorrelationContext _correlationContext;
		private readonly IIotProvider _iotProvider;
		private readonly IZiuEventService _eventService;
		private readonly IScopedTopicSubscriber _topicSubscriber;
		private readonly ILogger _logger;
		/// <summary>
		/// Only used as the prefix of the initialisation log line.
		/// </summary>
		private const String _processorName = "HistoryProcessor";

		public CommendHistoryProcessor(
			IServiceProvider serviceProvider,
			ICorrelationContext correlationContext,
			IIotProvider iotProvider,
			IZiuEventService eventService,
			IScopedTopicSubscriber topicSubscriber,
			ILogger logger
		) {
			_serviceProvider = serviceProvider;
			_correlationContext = correlationContext;
			_iotProvider = iotProvider;
			_eventService = eventService;
			_topicSubscriber = topicSubscriber;
			_logger = logger;
		}

		public void Initialise() {
			// Process is not reached until this subscription is made.
			_topicSubscriber.Subscribe<ICommendHistoryProcessor, ProcessHistoryTopic>(Process);

			_logger.LogDebug("{processorName} Initialised", _processorName);
		}


		/// <summary>
		/// Returns true on every path, including when the import throws.
		/// </summary>
		private async Task<bool> Process(ProcessHistoryTopic topic) {
			var startDate = DateTime.Now;
			ImportResultModel importResult;
			try {
				// String.Compare returns 0 only on a case-insensitive match, so
				// "intercomstatistics" also selects the intercom processor.
				switch (String.Compare(topic.ProcessType, "IntercomStatistics", StringComparison.OrdinalIgnoreCase)) {
					case 0:
						// The processor is resolved from the service provider at call time rather
						// than injected, so it is only created when this type is requested.
						importResult = await _serviceProvider.GetRequiredService<ICommendIntercomStatisticProcessor>().ProcessHistory(topic.FromDateTime, topic.ToDateTime);
						break;
					default:
						// Any other ProcessType still goes on to logging, an event and a bus
						// message, under the processor name "Unknown".
						importResult = new ImportResultModel("Unknown");
						break;
				}
			} catch (Exception x) {
				// The block guid is upper-cased here and in the later messages.
				_logger.LogError(x, "Error importing History for {object} {guid}", topic.ProcessType, topic.BlockGuid.ToString().ToUpper());
				return true;
			}

			// Measures only the import call, not the event and bus work that follows.
			var processTime = DateTime.Now - startDate;

			if (importResult != null) {
				_logger.LogInformation("{processorName}.HistoryProcess Import Complete {fromDateTime} {toDateTime} Added {addCount}, error {errorCount}, passes {passCount} {guid}",
					importResult.ProcessorName,
					topic.FromDateTime.ToString("yyyy-MM-dd'T'HH:mm", null),
					topic.ToDateTime.ToString("yyyy-MM-dd'T'HH:mm", null),
					importResult.AddCount,
					importResult.ErrorCount,
					importResult.PassCount,
					topic.BlockGuid.ToString().ToUpper()
				);

				var message = $"{importResult.ProcessorName}.HistoryProcess Import Complete {topic.FromDateTime.ToString("yyyy-MM-dd'T'HH:mm", null)} {topic.ToDateTime.ToString("yyyy-MM-dd'T'HH:mm", null)} Added {importResult.AddCount}, error {importResult.ErrorCount}, passes {importResult.PassCount} {topic.BlockGuid.ToString().ToUpper()}";
				
				// Errors take precedence over the added count: ErrorCount 2 with AddCount 5
				// records the error event, not the plain finished event.
				if (importResult.ErrorCount > 0) {
					_eventService.EventAdd(ZiuEventEnum.ZiuEvent_BlockImportFinished_Error, message);
				}
				else if (importResult.AddCount == 0) {
					_eventService.EventAdd(ZiuEventEnum.ZiuEvent_BlockImportFinished_NoRecords, message);
				}
				else {
					_eventService.EventAdd(ZiuEventEnum.ZiuEvent_BlockImportFinished, message);
				}
				
				// Links the counts back to the requesting block through the topic's BlockGuid.
				var historyBlockBusObject = new HistoryBlockBusObject() {
					Guid = topic.BlockGuid,
					AddCount = importResult.AddCount,
					ErrorCount = importResult.ErrorCount,
					PassCount = importResult.PassCount,
					ProcessTimeMS = (int)processTime.TotalMilliseconds
				};

				await _iotProvider.MessageSend(_correlationContext, historyBlockBusObject);
			}

			return true;
		}
	}
}
