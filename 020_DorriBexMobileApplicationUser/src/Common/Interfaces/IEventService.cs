/*
 * Receives Bluetooth state change topics.
 */
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IEventService
    {
        void OnBluetoothStateChangeTopic(BluetoothStateChangeTopic topic);
    }
}
