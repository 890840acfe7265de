/*
 * Reports a topic subscriber's failure to the log at error level, with the exception and the
 * runtime type name of the message.
 */
using Microsoft.Extensions.Logging;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.TopicLib.Services;

/// <summary>
/// Logs a subscriber's exception with the message type.
/// </summary>
public class DefaultSubscriberErrorHandler : ITopicSubscriberErrorHandler
{
    private readonly ILogger<DefaultSubscriberErrorHandler> _logger;

    public DefaultSubscriberErrorHandler(ILogger<DefaultSubscriberErrorHandler> logger)
    {
        _logger = logger;
    }

    public void Handle(ITopicMessage message, Exception exception)
    {
        // A null message logs a null type name instead of throwing.
        _logger.LogError(exception, "Topic subscriber failed on {TopicType}", message?.GetType().Name);
    }
}
