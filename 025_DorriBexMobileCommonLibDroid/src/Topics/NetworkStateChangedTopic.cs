using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Topics
{
	/// <summary>
	/// Carries no data; receivers read the current state from the service.
	/// </summary>
	public class NetworkStateChangedTopic : ITopicMessage
	{
	}
}
