namespace DorriBex.Common.TopicLib.Interfaces;

/// <summary>
/// Marker of every topic class; delivery goes by the message's runtime type.
/// </summary>
public interface ITopicMessage
{
}
