namespace DorriBex.Common.TopicLib.Messaging;

/// <summary>
/// Names one subscription; compared by reference.
/// </summary>
public sealed class TopicSubscriptionToken
{
}
