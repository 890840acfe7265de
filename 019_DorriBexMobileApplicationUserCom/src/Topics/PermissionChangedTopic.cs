/*
 * Topic message carrying the changed BusinessPermissionEnum value, set once by the constructor;
 * aliased members share values, so receivers cannot tell aliases apart.
 */
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class PermissionChangedTopic : ITopicMessage
    {
        public PermissionChangedTopic(BusinessPermissionEnum permission)
        {
            Permission = permission;
        }
        public BusinessPermissionEnum Permission { get; }
    }
}
