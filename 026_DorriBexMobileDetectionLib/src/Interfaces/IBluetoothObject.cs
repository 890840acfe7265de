/*
 * Read-only view of one detected broadcaster: the platform device handle, its scan identifier, and
 * the fields decoded from its advertising payload.
 */
using DorriBex.Mobile.DetectionLib.Enumerations;

namespace DorriBex.Mobile.DetectionLib.Interfaces
{
    public interface IBluetoothObject
    {
        object BluetoothDevice { get; }
        string BluetoothMac { get;  }
        string BluetoothDeviceId { get; }
        IBroadcasterData DeviceDetails { get; }

        DetectedDeviceTypeEnum DeviceType { get; }

        uint SiteCode { get; }
        ushort DeviceId { get; }
        ushort CustomerId { get; }
    
        byte Subtype { get;  }

    }
}
