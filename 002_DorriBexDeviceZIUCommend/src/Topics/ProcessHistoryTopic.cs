/*
 * Immutable topic message that carries a process type, a block Guid and a from/to local date-time
 * range without time zone. All four properties are set once, in the constructor, and have private
 * setters.
 */
using System;
using NodaTime;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Topics
{
    public class ProcessHistoryTopic : ITopicMessage
    {
        public string ProcessType { get; private set; }

        public ProcessHistoryTopic(string processType, Guid blockGuid, LocalDateTime fromDateTime,
            LocalDateTime toDateTime)
        {
            ProcessType = processType;
            BlockGuid = blockGuid;
            FromDateTime = fromDateTime;
            ToDateTime = toDateTime;
        }

        public Guid BlockGuid { get; private set; }

        public LocalDateTime FromDateTime { get; private set; }

        public LocalDateTime ToDateTime { get; private set; }
    }
}
