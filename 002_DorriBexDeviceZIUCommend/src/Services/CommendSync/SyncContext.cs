/*
 * Carries one data-push request through a sync pass, together with a serialized-size budget and
 * the object-count limit used by the sync services. HasMoreData is set either when a message is
 * refused for size or when a service reports leftover data.
 */
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.Messages.DataV1;

namespace DorriBex.Device.ZIU.Commend.Services.CommendSync {
	public class SyncContext {
		private readonly ICustomSerialization _customSerialization;
		public readonly int SyncObjectCount;
		private long _sizeLeft;
		public bool HasMoreData { get; private set; }
		public DataPushV1RequestMessage Request = new DataPushV1RequestMessage();

		public SyncContext(int maxObjectLength, int syncObjectCount, ICustomSerialization customSerialization) {
			_sizeLeft = maxObjectLength;
			SyncObjectCount = syncObjectCount;
			_customSerialization = customSerialization;
		}

		public bool CanFitMessage(DeviceMessageBase message) {
			var messageSize = _customSerialization.SerializeObject(message).Length;

			// A message that takes the budget exactly to 0 is accepted. One that would take it
			// below 0 is refused without changing the budget.
			if (_sizeLeft - messageSize < 0) {
				HasMoreData = true;
				return false;
			}

			_sizeLeft -= messageSize;

			return true;
		}

		public void HasMoreData_Set() {
			HasMoreData = true;
		}
	}
}
