using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Topics
{
    /// <summary>
    /// Topic message asking for ProcessType ("*", Events, Movements, Payments, SiteInfo) to be processed now.
    /// </summary>
    public class ProcessNowTopic(string processType) : ITopicMessage
    {
        public string ProcessType { get; } = processType;
    }
}
