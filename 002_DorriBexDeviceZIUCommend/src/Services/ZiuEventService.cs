/*
 * Adapts the generic event service base to the ZIU event enumeration and its data object type.
 * Each IZiuEventService method forwards unchanged to the matching base overload. Reboot events are
 * recorded as ZiuEvent_Reboot.
 */
using Microsoft.Extensions.Logging;
using System;
using DorriBex.Device.ZIU.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Commend.Services {
	public class ZiuEventService : EventServiceBase<ZiuEventEnum, ZIUEventDO>, IZiuEventService {
		public ZiuEventService(IServiceProvider serviceProvider, ILogger logger) : base(serviceProvider, logger) {}

		public void Initialise() {
			// Passes the interface type to the base initialisation.
			base.Initialise<IZiuEventService>();

			_logger.LogDebug("EventService Initialised");
		}

		public override void Reboot_Add() {
			base.EventAdd(ZiuEventEnum.ZiuEvent_Reboot);
		}
		
		/// <summary>
		/// These are explicit interface implementations, so these overloads can only be called
		/// through an IZiuEventService reference.
		/// </summary>
		void IZiuEventService.EventAdd(ZiuEventEnum eventEnum) {
			base.EventAdd(eventEnum);
		}

		void IZiuEventService.EventAdd(ZiuEventEnum eventEnum, String data) {
			base.EventAdd(eventEnum, data);
		}

		void IZiuEventService.EventAdd(ZiuEventEnum eventEnum, String data, Int64? dorriBexId) {
			base.EventAdd(eventEnum, data, dorriBexId);
		}

		/// <summary>
		/// The deferred variants forward to EventAddDefer rather than EventAdd, with the same
		/// argument sets.
		/// </summary>
		void IZiuEventService.EventAddDefer(ZiuEventEnum eventEnum) {
			base.EventAddDefer(eventEnum);
		}

		void IZiuEventService.EventAddDefer(ZiuEventEnum eventEnum, String data) {
			base.EventAddDefer(eventEnum, data);

		}

		void IZiuEventService.EventAddDefer(ZiuEventEnum eventEnum, String data, Int64? dorriBexId) {
			base.EventAddDefer(eventEnum, data, dorriBexId);
		}
	}
}
