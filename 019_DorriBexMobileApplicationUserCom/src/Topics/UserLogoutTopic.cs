/*
 * Logout topic message with two settable flags, ForceLogout and NextSignInInSameEnvironment, both
 * false by default.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class UserLogoutTopic : ITopicMessage
    {
        public bool ForceLogout { get; set; }
        public bool NextSignInInSameEnvironment { get; set; }
    }
}
