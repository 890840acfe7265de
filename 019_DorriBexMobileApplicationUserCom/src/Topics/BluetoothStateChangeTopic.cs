/*
 * Topic message carrying a Bluetooth state. The constructor sets NewState, which is get-only, so
 * each instance holds one state for its lifetime.
 */
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class BluetoothStateChangeTopic : ITopicMessage
    {
        public BluetoothStateEnum NewState { get; }
        
        public BluetoothStateChangeTopic(BluetoothStateEnum currentState)
        {
            NewState = currentState;
        }
    }
}
