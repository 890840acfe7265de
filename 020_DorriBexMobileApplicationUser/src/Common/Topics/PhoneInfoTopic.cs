/*
 * Sealed topic message with no payload and an empty constructor.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public sealed class PhoneInfoTopic : ITopicMessage {
        public PhoneInfoTopic() {
        }
    }
}
