/*
 * Topic message with no payload, signalling that device settings have changed.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public class DeviceSettingsChangedTopic : ITopicMessage {
    }
}
