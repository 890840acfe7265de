/*
 * Adds an unsigned 64-bit sync level and a deleted flag to device messages.
 */
using System;

namespace DorriBex.Common.Device.TransportLib.Messages.Base
{
    public abstract class DeviceSimpleSyncMessageBase : DeviceMessageBase
    {
        public UInt64 SyncLevel { get; set; }
        public bool Deleted { get; set; }
    }
}
