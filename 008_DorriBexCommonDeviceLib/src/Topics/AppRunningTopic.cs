/*
 * Empty topic message class; it carries no data, only its type.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Topics
{
	public class AppRunningTopic : ITopicMessage
	{
	}
}
