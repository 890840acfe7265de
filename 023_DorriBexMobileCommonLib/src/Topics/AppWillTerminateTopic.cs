using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Topics;

/// <summary>
/// Published when the app is about to terminate. Carries no data.
/// </summary>
public sealed class AppWillTerminateTopic : ITopicMessage
{
}
