/*
 * Declares four memberless topic message types, each told apart only by its type.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Topics {
  public class DistroUpdateTopic : ITopicMessage {}
  public class OSUpdateTopic : ITopicMessage {}
  public class ServiceUpdateTopic : ITopicMessage {}
  public class WormholeResetTopic : ITopicMessage {}
}
