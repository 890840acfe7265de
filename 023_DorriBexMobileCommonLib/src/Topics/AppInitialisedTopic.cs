using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Topics;

/// <summary>
/// Published once the app has started and its services are initialised. Carries no data.
/// </summary>
public sealed class AppInitialisedTopic : ITopicMessage
{
}
