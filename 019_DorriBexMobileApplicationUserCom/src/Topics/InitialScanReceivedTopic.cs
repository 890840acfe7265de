/*
 * Payload-free topic message signalling that an initial scan was received.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class InitialScanReceivedTopic : ITopicMessage
    {
    }
}
