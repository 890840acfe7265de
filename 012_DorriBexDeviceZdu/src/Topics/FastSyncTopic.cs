/*
 * Empty topic message type: publishing it carries a signal with no data.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.Zdu.Topics
{
    public class FastSyncTopic : ITopicMessage
    {
    }
}
