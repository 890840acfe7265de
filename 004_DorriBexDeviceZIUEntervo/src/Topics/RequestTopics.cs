using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Topics
{
    /// <summary>
    /// The cloud's facility, device and tariff info requests, passed on to the processors.
    /// </summary>
    public class FacilitiesRequestTopic : ITopicMessage { }
    public class DevicesRequestTopic : ITopicMessage { }
    public class TariffsRequestTopic : ITopicMessage { }
}
