/*
 * Topic message carrying a credit card status. The constructor stores it in NewStatus, a get-only
 * property that cannot change after construction.
 */
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class CreditCardStatusChangedTopic : ITopicMessage
    {
        public CreditCardStatusChangedTopic(CreditCardStatusEnum status)
        {
            NewStatus = status;
        }
        public CreditCardStatusEnum NewStatus { get; }
    }
}
