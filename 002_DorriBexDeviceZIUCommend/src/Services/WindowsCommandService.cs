/*
 * Windows OS command service built on WindowsCommandServiceBase. Initialise subscribes so that
 * each RebootTopic triggers Reboot, then runs the base initialisation for IOSCommandService.
 */
using System;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Device.ZIU.Commend.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.Device.ZIU.Commend.Services
{
	public class WindowsCommandService : WindowsCommandServiceBase, IOSCommandService, IInitialisableService
	{
		private readonly IScopedTopicSubscriber _topicSubscriber;

		public WindowsCommandService(IServiceProvider serviceProvider, ILogger logger, IZiuEventService eventService, IScopedTopicSubscriber topicSubscriber) : base(serviceProvider, logger, eventService, topicSubscriber)
		{
			_topicSubscriber = topicSubscriber;
		}

		public void Initialise()
		{
			// The reboot subscription is made before the base initialisation, and is keyed by
			// IOSCommandService.
			_topicSubscriber.Subscribe<IOSCommandService, RebootTopic>(m => Reboot());

			base.Init<IOSCommandService>();
		}
	}
}
