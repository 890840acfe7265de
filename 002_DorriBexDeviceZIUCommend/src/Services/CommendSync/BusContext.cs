/*
 * Gathers bus objects into one collection while keeping the serialized total within a byte budget.
 * It also tracks the matching source items in SentItems, which stays in step with
 * BusCollection.Items.
 */
using System.Collections.Generic;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services.CommendSync {
	public class BusContext<D, BC, BI> where D : DBBase where BC : IBusObjectCollection<BI>, new() where BI : IotBusObjectBase {
		private long _sizeLeft;
		private readonly ICustomSerialization _customSerialization;

		public List<D> SentItems { get; private set; } = new List<D>();
		public BC BusCollection { get; private set; } = new BC();
		
		public BusContext(int maxObjectLength, ICustomSerialization customSerialization) {
			_sizeLeft = maxObjectLength;
			_customSerialization = customSerialization;
		}
		
		public bool AddMessage(BI message, D item) {
			var messageSize = _customSerialization.SerializeObject(message).Length;
			
			// An exact fit is allowed. With a budget of 100, messages of 60 and 40 both fit,
			// leaving 0, but a following message of 1 is rejected.
			if (_sizeLeft - messageSize < 0) {
				return false;
			}
			
			_sizeLeft -= messageSize;
			
			SentItems.Add(item);
			BusCollection.Items.Add(message);

			return true;
		}
	}
}
