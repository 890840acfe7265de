/*
 * Marker for methods that SubscriptionContext finds by reflection and subscribes to the topic of
 * their single message parameter.
 */
using JetBrains.Annotations;

namespace DorriBex.Mobile.CommonLib.Attributes;

[AttributeUsage(AttributeTargets.Method)]
[MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
public class TopicSubscriptionAttribute : Attribute
{
    public TopicSubscriptionAttribute()
    {
    }
}
