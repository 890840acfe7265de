/*
 * Payload-free topic message signalling that the user changed.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class UserChangedTopic : ITopicMessage
    {
    }
}
