/*
 * Immutable topic message that carries only a process type name, set once in the constructor.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Topics
{
    public class ProcessNowTopic : ITopicMessage
    {
        public string ProcessType { get; private set; }

        public ProcessNowTopic(string processType)
        {
            ProcessType = processType;
        }
    }
}
