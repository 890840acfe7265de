using NodaTime;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Topics
{
    /// <summary>
    /// Topic message asking for the history of ProcessType from FromDateTime to ToDateTime, tagged with BlockGuid.
    /// </summary>
    public class ProcessHistoryTopic(string processType, Guid blockGuid, LocalDateTime fromDateTime, LocalDateTime toDateTime) : ITopicMessage
    {
        public string ProcessType { get; } = processType;
        public Guid BlockGuid { get; } = blockGuid;
        public LocalDateTime FromDateTime { get; } = fromDateTime;
        public LocalDateTime ToDateTime { get; } = toDateTime;
    }
}
